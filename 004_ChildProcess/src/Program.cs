/*
 * Watches a running Word instance and raises named system events when its active pane enters or
 * leaves reading view, so another process can react. Main opens an end event and starts a
 * background task that sets a shared flag when that event fires, then runs the polling loop on the
 * main thread. Polling happens once per second and stops on the flag, when Word has no active
 * window, or on any error.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Office.Interop.Word;

namespace ChildProcess
{
    internal class Program
    {
        /// <summary>
        /// Set by the background task and read before each poll, so stopping can lag by up to one
        /// 1000 ms sleep.
        /// </summary>
        static bool endFlag;

        static void Main(string[] args)
        {
            bool isViewType = false;
            endFlag = false;
            // AutoReset lets one Set from another process release one WaitOne; the name makes
            // every process that opens it share the same kernel event.
            EventWaitHandle endReceiver = new EventWaitHandle(
                    false,
                    EventResetMode.AutoReset,
                    "CheckWordIsViewTypeEnd"
            );
            // The lambda captures endReceiver as a shared variable, so the ref passed below
            // aliases it and a null written by either side is seen by the other.
            Task.Run(
                () =>
                {
                    while (endReceiver.WaitOne())
                    {
                        endFlag = true;

                        if (endReceiver != null)
                        {
                            endReceiver.Dispose();
                            endReceiver = null;
                        }
                    }
                }
            );
            CheckWordViewType(ref isViewType, ref endReceiver);
        }

        /// <summary>
        /// Wordを監視して閲覧モードの状態をシグナルで送信する
        /// </summary>
        private static void CheckWordViewType(ref bool isViewType, ref EventWaitHandle end)
        {
            Application wordApp = null;
            EventWaitHandle trueSignal = new EventWaitHandle(false, EventResetMode.AutoReset, "CheckWordViewTypeTrue");
            EventWaitHandle falseSignal = new EventWaitHandle(false, EventResetMode.AutoReset, "CheckWordIsViewTypeFalse");
            // Starts false, so if Word is already in reading view at the first poll a true signal
            // is sent, while a starting non-reading view sends nothing.
            bool lastState = isViewType;
            try
            {
                // Throws when no Word instance is registered as running; the catch then releases
                // all three handles and returns without signalling.
                wordApp = (Application)Marshal.GetActiveObject("Word.Application");
            }
            catch (Exception)
            {
                isViewType = false;

                if (trueSignal != null)
                {
                    trueSignal.Dispose();
                    trueSignal = null;
                }

                if (falseSignal != null)
                {
                    falseSignal.Dispose();
                    falseSignal = null;
                }

                if (end != null)
                {
                    end.Dispose();
                    end = null;
                }
                return;
            }

            while (wordApp != null && !endFlag)
            {
                try
                {
                    // Each property is read only after its parent is non-null; with no active
                    // window, for example once every document is closed, the loop ends.
                    if (
                        wordApp.ActiveWindow != null &&
                        wordApp.ActiveWindow.ActivePane != null &&
                        wordApp.ActiveWindow.ActivePane.View != null
                        )
                    {
                        View viewInfo = wordApp.ActiveWindow.ActivePane.View;

                        if (viewInfo.Type == WdViewType.wdReadingView)
                        {
                            isViewType = true;

                            // Example: polls seeing reading, reading, print view send one true
                            // signal, then one false signal.
                            if (isViewType != lastState)
                            {
                                lastState = isViewType;
                                trueSignal.Set();
                            }

                        }
                        else
                        {
                            isViewType = false;

                            if (isViewType != lastState)
                            {
                                lastState = isViewType;
                                falseSignal.Set();
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                    // A failed read of Word, such as Word closing between polls, releases the
                    // handles and stops polling.
                    if (trueSignal != null)
                    {
                        trueSignal.Dispose();
                        trueSignal = null;
                    }

                    if (falseSignal != null)
                    {
                        falseSignal.Dispose();
                        falseSignal = null;
                    }

                    if (end != null)
                    {
                        end.Dispose();
                        end = null;
                    }
                    break;
                }

                Thread.Sleep(1000);
            }
            isViewType = false;
        }
    }
}

// Stand-in for the product's crash-dump library (HnDumpFile), which cannot be had here. It keeps
// only the call that MessageCenterUI makes and, instead of writing a native dump, appends each
// unhandled exception of the process to HnDumpFile.log in the user's temp folder.
using System;
using System.IO;

namespace HnDumpFile
{
    public static class CPPDLL
    {
        /// <summary>
        /// The dump options are taken as the library's callers pass them; the stand-in writes the
        /// same log whatever they are.
        /// </summary>
        public static void RegisterCrashHandler(bool fullDump, bool showDialog, int dumpType)
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                try
                {
                    File.AppendAllText(Path.Combine(Path.GetTempPath(), "HnDumpFile.log"),
                        DateTime.Now.ToString("o") + " " + e.ExceptionObject + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            };
        }
    }
}

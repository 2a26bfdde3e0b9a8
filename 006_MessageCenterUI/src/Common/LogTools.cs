/*
 * Forwards log messages to the native Log export of MessageCenterUITrans.dll, with one public
 * wrapper per level. Each wrapper tags the text with the class and method that called it.
 * StopLogger is exposed directly from the same library.
 */
using System;
using System.Runtime.InteropServices;

namespace MessageCenterUI.Common
{
    public class LogTools
    {
        private enum LOG_LEVEL
        {
            LOG_LEVEL_DEBUG = 0,
            LOG_LEVEL_INFO = 1,
            LOG_LEVEL_WARN = 2,
            LOG_LEVEL_ERROR = 3
        }

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "Log")]
        private static extern void Log(LOG_LEVEL reply_event, [MarshalAs(UnmanagedType.LPWStr)] String message);

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "StopLogger")]
        public static extern void StopLogger();

        public static void LOGGER_DEBUG(String message)
        {
            LogOut(LOG_LEVEL.LOG_LEVEL_DEBUG, message);
        }

        public static void LOGGER_INFO(String message)
        {
            LogOut(LOG_LEVEL.LOG_LEVEL_INFO, message);
        }

        public static void LOGGER_WARN(String message)
        {
            LogOut(LOG_LEVEL.LOG_LEVEL_WARN, message);
        }

        public static void LOGGER_ERROR(String message)
        {
            LogOut(LOG_LEVEL.LOG_LEVEL_ERROR, message);
        }

        private static void LogOut(LOG_LEVEL level, String message)
        {
            // Frame 0 is LogOut and frame 1 is the LOGGER_ wrapper, so frame 2 is the wrapper's
            // caller. This holds because LogOut is private and reached only through the four
            // wrappers.
            System.Reflection.MethodBase methodBase = new System.Diagnostics.StackTrace().GetFrame(2).GetMethod();
            String ClassName = methodBase.ReflectedType.Name;
            String sMethodName = methodBase.Name;

            // The caller's name follows the message. For example, LOGGER_INFO("started") called
            // from Foo.Bar logs "started[Foo.Bar]". The 1024 is only the initial capacity.
            System.Text.StringBuilder log = new System.Text.StringBuilder(1024);
            log.Append(message);
            log.Append("[");
            log.Append(ClassName);
            log.Append(".");
            log.Append(sMethodName);
            log.Append("]");

            Log(level, log.ToString());
        }
    }
}

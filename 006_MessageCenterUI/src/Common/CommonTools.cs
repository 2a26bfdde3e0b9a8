/*
 * Declares the entry points of the native MessageCenterUITrans.dll that carry the window's
 * replies, tool clicks, layout and usage reports to the service, and wraps the current user's
 * registry for integer and string values. Every member is static and keeps no state of its own.
 * The registry readers open their key read-only and report a missing key or value by returning
 * false, leaving the caller's data as it was, while the integer writer creates the key when it is
 * absent.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace MessageCenterUI.Common
{
    /// <summary>
    /// Outbound calls to the service through MessageCenterUITrans.dll, and the current user's
    /// registry values. Registry key paths begin with a backslash, which is dropped before the key
    /// is opened under HKEY_CURRENT_USER.
    /// </summary>
    public class CommonTools
    {
        /// <summary>
        /// Every string parameter here is marshalled as a NUL-terminated UTF-16 string; guid names
        /// the tip the window closed.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendUICloseTips")]
        public static extern void SendUICloseTips([MarshalAs(UnmanagedType.LPWStr)] string guid);

        /// <summary>
        /// Answers a tip the user acted on: guid picks the tip, reply_event the action, para any
        /// text that goes with it.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendTipsReply")]
        public static extern void SendTipsReply([MarshalAs(UnmanagedType.LPWStr)] string guid, ConstDefine.REPLY_EVENT reply_event, [MarshalAs(UnmanagedType.LPWStr)] string para);

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendDocReply")]
        public static extern void SendDocReply(ConstDefine.DOC_REPLY_EVENT reply_event, [MarshalAs(UnmanagedType.LPWStr)] string para);

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendNewFuncReply")]
        public static extern void SendNewFuncReply(ConstDefine.NEW_FUNC_REPLY_EVENT reply_event, [MarshalAs(UnmanagedType.LPWStr)] string key);

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendClipboardClear")]
        public static extern void SendClipboardClear();

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendClipboardReply")]
        public static extern void SendClipboardReply(ConstDefine.CLIPBOARD_REPLY_EVENT reply_event, [MarshalAs(UnmanagedType.LPWStr)] string para);

        /// <summary>
        /// A .NET bool is passed as a 4-byte Win32 BOOL by default, so is_show reaches the library
        /// as 1 or 0.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendUIStatusChange")]
        public static extern void SendUIStatusChange(bool is_show);

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendSyncRequire")]
        public static extern void SendSyncRequire(ConstDefine.PHONE_REPLY_EVENT reply_event);

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendToolsReply")]
        public static extern void SendToolsReply(ConstDefine.TOOLS_REPLY_EVENT reply_event, [MarshalAs(UnmanagedType.LPWStr)] string para);

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendUILayoutSync")]
        public static extern void SendUILayoutSync(ConstDefine.UILayoutStatus_IPC status);

        /// <summary>
        /// MainWindow's phone button passes "para /phone" here.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendOpenHicenter")]
        public static extern void SendOpenHicenter([MarshalAs(UnmanagedType.LPWStr)] string para);

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "PostModeIPCMessage")]
        public static extern void PostModeIPCMessage(int mode);

        [DllImport("MessageCenterUITrans.dll", EntryPoint = "PostAudioIPCMessage")]
        public static extern void PostAudioIPCMessage(int device);

        /// <summary>
        /// id is one of the ConstDefine.DATA_REPORT_* names; para is "" for the plain click and
        /// show reports.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "DataReport")]
        public static extern void DataReport([MarshalAs(UnmanagedType.LPWStr)] string id, [MarshalAs(UnmanagedType.LPWStr)] string para);

        /// <summary>
        /// Reads a DWORD or numeric string. value is changed only when the read succeeds, so
        /// callers can preset the default they want.
        /// </summary>
        public static bool GetCurUserRegistInt(string key, string name, ref int value)
        {
            // TrimStart removes every leading backslash, e.g. "\Software\App" opens
            // "Software\App"; OpenSubKey gives null when the key does not exist.
            using (RegistryKey hk = Registry.CurrentUser.OpenSubKey(key.TrimStart('\\')))
            {
                int result;
                // Convert.ToString turns a missing value (null) into "", which fails to parse; a
                // DWORD 42 or a string "42" both give 42, a string "abc" gives false.
                if (hk != null && int.TryParse(Convert.ToString(hk.GetValue(name)), out result))
                {
                    value = result;
                    return true;
                }
            }
            // Reached when the key or value is missing or not a number; value still holds the
            // caller's preset.
            return false;
        }

        public static void SetCurUserRegistInt(string key, string name, int value)
        {
            // CreateSubKey opens the key writable, creating it and any missing parents first.
            using (RegistryKey hk = Registry.CurrentUser.CreateSubKey(key.TrimStart('\\')))
            {
                hk.SetValue(name, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Copies the value's text into buf as UTF-16. The last two bytes stay zero, so the text
        /// read back always ends with a NUL.
        /// </summary>
        public static bool GetCurUserRegistValue(string key, string name, byte[] buf, int size)
        {
            // hk?. turns a missing key into a null data, so both a missing key and a missing value
            // return false.
            using (RegistryKey hk = Registry.CurrentUser.OpenSubKey(key.TrimStart('\\')))
            {
                object data = hk?.GetValue(name);
                if (data == null)
                {
                    return false;
                }
                // Encoding.Unicode gives two bytes per character, e.g. "ab" becomes 4 bytes.
                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(data));
                // size must be at least 2 and no larger than buf.Length: the whole range is zeroed
                // before the copy, so shorter text leaves no old bytes behind.
                Array.Clear(buf, 0, size);
                // Example: size 8 and "hello" (10 bytes) copy 6 bytes, "hel", and bytes 6 and 7
                // stay zero as the terminator.
                Array.Copy(text, buf, Math.Min(text.Length, size - 2));
                return true;
            }
        }
    }
}

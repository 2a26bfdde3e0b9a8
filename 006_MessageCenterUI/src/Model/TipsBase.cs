using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MessageCenterUI.Model
{
    /// <summary>
    /// The header that every tip record shares. Timestamp stays in milliseconds, as sent.
    /// </summary>
    public class TipsBase
    {
        public string Guid { get; set; }
        public string GuidDes { get; set; }
        public long Timestamp { get; set; }
        public ConstDefine.TIPS_LEVEL Level { get; set; }
        public ConstDefine.TIPS_TYPE Type { get; set; }
        public ConstDefine.SHOW_MODE ShowMode { get; set; }

        protected void CopyTipsBase(string guid, string guid_des, long timestamp, ConstDefine.TIPS_LEVEL level,
                                    ConstDefine.TIPS_TYPE type, ConstDefine.SHOW_MODE show_mode)
        {
            this.Guid = guid;
            this.GuidDes = guid_des;
            this.Timestamp = timestamp;
            this.Level = level;
            this.Type = type;
            this.ShowMode = show_mode;
        }

        /// <summary>
        /// Reads the first length slots of an inline pointer block as UTF-16 strings.
        /// </summary>
        protected static List<string> ReadStrings(IntPtr[] items, int length)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < length; i++)
            {
                list.Add(Marshal.PtrToStringUni(items[i]));
            }
            return list;
        }

        /// <summary>
        /// Reads the first length slots of an inline pointer block as records of type T.
        /// </summary>
        protected static List<T> ReadStructs<T>(IntPtr[] items, int length)
        {
            List<T> list = new List<T>();
            for (int i = 0; i < length; i++)
            {
                list.Add((T)Marshal.PtrToStructure(items[i], typeof(T)));
            }
            return list;
        }
    }
}

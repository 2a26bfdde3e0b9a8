/*
 * Defines the constants and interop shapes that the message-center UI shares with unmanaged code.
 * These are window sizes, string report codes and setting keys, int-backed enums with explicit
 * values, and structs that the interop marshaler copies to and from native memory. Every struct
 * uses sequential layout with one-byte packing, so byte offsets follow declaration order with no
 * padding, and the native definitions must match field for field. Six message structs begin with
 * the same run of header fields, and four update structs begin with ID, Guid, Timestamp and
 * UpdateType. Larger payloads travel as raw pointers plus count fields, and the marshaler does not
 * follow those pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace MessageCenterUI
{
    /// <summary>
    /// Static readonly fields, unlike const, are read at run time rather than copied into calling
    /// assemblies. They also cannot serve as switch case labels or attribute arguments.
    /// </summary>
    public class ConstDefine
    {
        public static readonly int WND_WIDTH = 324;
        /// <summary>
        /// With the value 0, this offset adds nothing to any width sum it takes part in.
        /// </summary>
        public static readonly int WND_OFFSET_WIDTH = 0; //窗口左右边框的偏移
        public static readonly int CLOSE_OPTION_MIN_WIDTH = 150;
        /// <summary>
        /// Holds 260, the Windows MAX_PATH character limit. A buffer of this many characters fits
        /// at most 259 visible characters plus the terminating null.
        /// </summary>
        public static readonly int MAX_PATH_LENGTH = 260;
        public static readonly int MODE_SET_BLUR_HEIGHT_TRIM = 226;
        /// <summary>
        /// The report identifiers are strings, not numbers, so they match only by exact text; a
        /// leading zero or a stray space makes a different code. Each of the eight codes in this
        /// class is distinct from the others.
        /// </summary>
        public static readonly string DATA_REPORT_MAIN_UI_SHOW = "619006001";
        public static readonly string DATA_REPORT_SNIPPER = "619006002";
        public static readonly string DATA_REPORT_OPEN_CALC = "619006003";
        public static readonly string DATA_REPORT_OPEN_NOTEPAD = "619006004";
        public static readonly string DATA_REPORT_CLICK_PHONE = "619006005";
        public static readonly string DATA_REPORT_CLICK_RECORD = "619006007";
        /// <summary>
        /// SHOW_LOCK through SHOW_DIFF_ACCOUNT are plain ints numbered 1 to 5 rather than an enum,
        /// so nothing rejects an out-of-range value. A zero-initialized int matches none of them.
        /// </summary>
        public static readonly int SHOW_LOCK = 1;
        public static readonly int SHOW_SYNC = 2;
        public static readonly int SHOW_EMPTY = 3;
        public static readonly int SHOW_LOGIN = 4;
        public static readonly int SHOW_DIFF_ACCOUNT = 5;
        public static readonly string DATA_REPORT_CLICK_SCREEN_PAD = "606010500";
        public static readonly string DATA_REPORT_CLICK_SCREEN_PHONE = "606010501";
        /// <summary>
        /// Both keys compare by exact text, so renaming either string no longer matches anything
        /// stored under the old one.
        /// </summary>
        public static readonly string RECENT_DOC_KEY = "ShowRecDocTip";
        public static readonly string RECENT_CLIPBOARD_KEY = "ShowRecClipboardTip";
        /// <summary>
        /// With one-byte packing the seven fields take 25 bytes: four 4-byte ints (16), two 4-byte
        /// floats (8), and DrawLine as one byte because of I1. Without I1 a bool marshals as a
        /// 4-byte Win32 BOOL, which would make the struct 28 bytes and shift nothing else only
        /// because DrawLine is last.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ChartInfo
        {
            [MarshalAs(UnmanagedType.I4)]
            public int Width;
            [MarshalAs(UnmanagedType.I4)]
            public int Height;
            [MarshalAs(UnmanagedType.I4)]
            public int IntervalX;
            [MarshalAs(UnmanagedType.I4)]
            public int IntervalY;
            [MarshalAs(UnmanagedType.R4)]
            public float Min;
            [MarshalAs(UnmanagedType.R4)]
            public float Max;
            [MarshalAs(UnmanagedType.I1)]
            public bool DrawLine;

            /// <summary>
            /// Every field is assigned here, in declaration order, so a ChartInfo built through
            /// this constructor has nothing left at its default. A new field needs its own
            /// assignment to keep that true.
            /// </summary>
            public ChartInfo(
                int width,
                int height,
                int intervalX,
                int intervalY,
                float min,
                float max,
                bool drawLine)
            {
                this.Width = width;
                this.Height = height;
                this.IntervalX = intervalX;
                this.IntervalY = intervalY;
                this.Min = min;
                this.Max = max;
                this.DrawLine = drawLine;
            }
        }
        /// <summary>
        /// The default of this enum is 0, which is ACTION_AFTER_CLICK_CLOSE_MAINWND rather than
        /// NONE. An action field left zeroed in a message therefore reads as the close action, and
        /// "no action" has to be written explicitly as -1.
        /// </summary>
        public enum ACTION_AFTER_CLICK : int
        {
            ACTION_AFTER_CLICK_NONE = -1,
            ACTION_AFTER_CLICK_CLOSE_MAINWND = 0,   //后续关闭主窗口
        }

        /// <summary>
        /// An enum field without MarshalAs marshals as its underlying int, so this struct is
        /// exactly 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AccountStatus_IPC
        {
            public USER_ACCOUNT_STATUS UserAccountStatus;
        }

        /// <summary>
        /// These values are compared as numbers across the boundary, so -1, 0 and 1 must stay as
        /// they are. A zeroed field reads as AUDIO_PLAY_PC.
        /// </summary>
        public enum AudioPlayDevice : int
        {
            AUDIO_MUTE = -1,             //进行了设备切换---静音
            AUDIO_PLAY_PC = 0,        //进行了设备切换---副屏
            AUDIO_PLAY_PAD = 1,
        }

        /// <summary>
        /// Two 4-byte fields give an 8-byte struct. The I4 on Device matches the enum's int base
        /// and pins its width explicitly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AudioPlayDeviceIPCMessage
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ErrCode;
            [MarshalAs(UnmanagedType.I4)]
            public AudioPlayDevice Device;
        };

        /// <summary>
        /// isOpen has no MarshalAs, so default bool marshaling applies and the field crosses as a
        /// 4-byte Win32 BOOL. This differs from the one-byte I1 bools used elsewhere in this class.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AutoReocrdResult_IPC
        {
            public bool isOpen;
        };

        public enum CHART_TYPE : int
        {
            CHART_TYPE_POWER = 0,
            CHART_TYPE_CPU_USAGE = 1,
        }

        /// <summary>
        /// Zero is TXT_ONLY, so an item whose type was never set reads as text-only.
        /// </summary>
        public enum CLIPBOARD_ITEM_TYPE : int
        {
            CLIPBOARD_ITEM_TYPE_TXT_ONLY = 0,
            CLIPBOARD_ITEM_TYPE_TXT_AND_IMAGE = 1,
        }

        /// <summary>
        /// Reply events are identified only by these numbers. Inserting a member without keeping
        /// the explicit values would shift the meaning of every later one.
        /// </summary>
        public enum CLIPBOARD_REPLY_EVENT : int
        {
            CLIPBOARD_REPLY_EVENT_CHOOSE = 0,
            CLIPBOARD_REPLY_EVENT_REMOVE = 1,
            CLIPBOARD_REPLY_EVENT_CLEAR = 2,
            CLIPBOARD_REPLY_EVENT_REFRESH = 3,
        }

        /// <summary>
        /// With one-byte packing this is 16 bytes: a 4-byte CHART_TYPE followed by three 4-byte
        /// floats in the order minimum, maximum, current.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ChartMessage_IPC
        {
            public CHART_TYPE ChartType;
            [MarshalAs(UnmanagedType.R4)]
            public float ValueMin;
            [MarshalAs(UnmanagedType.R4)]
            public float ValueMax;
            [MarshalAs(UnmanagedType.R4)]
            public float ValueCur;
        }

        /// <summary>
        /// The fields from ID through TitleShowhtml have the same names, types and marshaling in
        /// NormalMessage_IPC, DocMessage_IPC, PhoneMessage_IPC, PowerMessage_IPC and
        /// ProgressMessage_IPC, so their offsets line up. Editing that run in one struct breaks the
        /// match with the other five.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ClipboardMessage_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            /// <summary>
            /// An LPWStr field is stored in the struct as a pointer to a null-terminated UTF-16
            /// string. It takes 4 bytes in a 32-bit process and 8 in a 64-bit one, so every later
            /// offset depends on process bitness.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 Timestamp;             //毫秒
            public TIPS_MODE Mode;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 MonopolyTimeout;
            public TIPS_LEVEL Level;
            public TIPS_TYPE Type;
            [MarshalAs(UnmanagedType.LPWStr)]       //参数(CLIPBOARD_ITEM_UPDATE的Guid，TIPS_CLOSE的Guid等)
            public string GuidDes;
            public SHOW_MODE ShowMode;
            [MarshalAs(UnmanagedType.I1)]
            public bool Important;
            [MarshalAs(UnmanagedType.I1)]
            public bool HideClose;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 CloseDelay; //ms value
            /// <summary>
            /// ByValArray embeds all 10 pointer slots inline whatever CloseOptionLength says: 40
            /// bytes in a 32-bit process, 80 in a 64-bit one. Only the slots counted by
            /// CloseOptionLength carry data, and the marshaler copies the pointer values without
            /// reading what they address.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public IntPtr[] CloseOption;
            [MarshalAs(UnmanagedType.I4)]
            public int CloseOptionLength; //个数
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleIcon;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleTxt;
            [MarshalAs(UnmanagedType.I1)]
            public bool TitleShowhtml; //是否为web显示
            public CLIPBOARD_ITEM_TYPE ItemType;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Date;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Body;
        }

        /// <summary>
        /// Like DocSyncResult_IPC, DocUpdate_IPC and TipsCloseUpdate_IPC, this starts with ID,
        /// Guid, Timestamp and UpdateType in the same order, and UpdateType holds one of the
        /// UPDATE_TYPE codes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ClipboardUpdate_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 Timestamp;             //毫秒
            public UPDATE_TYPE UpdateType;
            [MarshalAs(UnmanagedType.I1)]
            public bool IsAdd;            //是否为增加项
            public CLIPBOARD_ITEM_TYPE ItemType;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Date;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Body;
        }

        /// <summary>
        /// PAD is 1 here but PAD_DEVICE is 2 in DeviceTypes, so casting between the two enums
        /// mislabels the pad. Only the phone shares a value, 0, in both.
        /// </summary>
        public enum DEVICE_NAME_ID : int
        {
            PHONE = 0,
            PAD = 1,
        }

        /// <summary>
        /// Values run 0 to 9 without gaps. Keeping every existing number unchanged is what keeps
        /// both ends of the exchange in agreement.
        /// </summary>
        public enum DOC_REPLY_EVENT : int
        {
            DOC_REPLY_EVENT_OPEN = 0,
            DOC_REPLY_EVENT_REMOVE = 1,
            DOC_REPLY_EVENT_CLEAR = 2,
            DOC_REPLY_EVENT_DOWNLOAD = 3,
            DOC_REPLY_EVENT_IGNORE = 4, //不接收
            DOC_REPLY_EVENT_OPEN_PATH = 5, //打开文件路径
            DOC_REPLY_EVENT_DOC_SYNC = 6, //文件同步
            DOC_REPLY_EVENT_DISCONNECT = 7, //断开
            DOC_REPLY_EVENT_UI_SHOW = 8, //从推送消息中打开
            DOC_REPLY_EVENT_REFRESH = 9, //进度更新时，进行刷新
        }
        /// <summary>
        /// Zero is NONE, so a Status that was never written reads as the default state, not as
        /// success or failure.
        /// </summary>
        public enum DOC_SYNC_STATUS : int
        {
            DOC_SYNC_STATUS_NONE = 0,       //默认
            DOC_SYNC_STATUS_SUCCESS = 1,    //同步成功
            DOC_SYNC_STATUS_FAIL = 2,       //同步失败
            DOC_SYNC_STATUS_FAIL_CANCEL = 3,//取消同步
            DOC_SYNC_STATUS_UNSUPPORT = 4,  //不支持文件同步
        }
        /// <summary>
        /// Zero is ADD, so an update whose DocUpdateType was left zeroed reads as an addition.
        /// </summary>
        public enum DOC_UPDATE_TYPE : int
        {
            DOC_UPDATE_TYPE_ADD = 0,
            DOC_UPDATE_TYPE_REMOVE = 1,
            DOC_UPDATE_TYPE_UPDATE_PROGRESS = 2,    //download progress.
        }

        /// <summary>
        /// The I4 on deviceId fixes the enum at 4 bytes, followed by one string pointer. With no
        /// padding the struct is 8 bytes in a 32-bit process and 12 in a 64-bit one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DeviceNameMessage_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public DEVICE_NAME_ID deviceId;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string deviceName;
        }

        /// <summary>
        /// NONE_DEVICE is -1, so default(DeviceTypes) is PHONE_DEVICE, not NONE_DEVICE.
        /// </summary>
        public enum DeviceTypes : int
        {
            NONE_DEVICE = -1,
            PHONE_DEVICE = 0, // 手机设备
            PC_DEVICE = 1, // 多屏协同设备
            PAD_DEVICE = 2, //平板设备
        }

        /// <summary>
        /// After the shared message header come the same document fields, in the same order and
        /// with the same marshaling, that DocUpdate_IPC carries after its own header, from Progress
        /// through OriginIcon.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DocMessage_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 Timestamp;             //毫秒
            public TIPS_MODE Mode;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 MonopolyTimeout;
            public TIPS_LEVEL Level;
            public TIPS_TYPE Type;
            [MarshalAs(UnmanagedType.LPWStr)]       //参数(CLIPBOARD_ITEM_UPDATE的Guid，TIPS_CLOSE的Guid等)
            public string GuidDes;
            public SHOW_MODE ShowMode;
            [MarshalAs(UnmanagedType.I1)]
            public bool Important;
            [MarshalAs(UnmanagedType.I1)]
            public bool HideClose;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 CloseDelay; //ms value
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public IntPtr[] CloseOption;
            [MarshalAs(UnmanagedType.I4)]
            public int CloseOptionLength; //个数
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleIcon;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleTxt;
            [MarshalAs(UnmanagedType.I1)]
            public bool TitleShowhtml; //是否为web显示
            /// <summary>
            /// Progress is one unsigned byte, so it holds only 0 to 255. An unchecked cast of a
            /// larger int wraps around; for example, 300 becomes 44.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public Byte Progress;
            [MarshalAs(UnmanagedType.I4)]
            public int Index;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 DocTimestamp;             //最近文件接收时间 -- 毫秒
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ImagePath;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string FilePath;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Origin;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string OriginIcon;
        }

        /// <summary>
        /// Status is an int-backed enum, so a number outside 0 to 4 still marshals without error
        /// and simply arrives as an unnamed DOC_SYNC_STATUS value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DocSyncResult_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 Timestamp;             //毫秒
            public UPDATE_TYPE UpdateType;
            public DOC_SYNC_STATUS Status;          //文件同步状态 -- 0:默认 1:成功 2:失败 3:取消 4:不支持
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Para;         //传递参数（文档或GuidDes）
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DocUpdate_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 Timestamp;             //毫秒
            public UPDATE_TYPE UpdateType;
            public DOC_UPDATE_TYPE DocUpdateType;   //文件更新类型
            [MarshalAs(UnmanagedType.U1)]
            public Byte Progress; //更新进度
            [MarshalAs(UnmanagedType.I4)]
            public int Index;   //当前传输的文件个数
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 DocTimestamp;             //最近文件接收时间 -- 毫秒
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ImagePath;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string FilePath;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Origin;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string OriginIcon;
        }

        /// <summary>
        /// A zero-initialized fold field is FOLD, not NONE; NONE has to be written explicitly as
        /// -1.
        /// </summary>
        public enum FOLD_STATUS : int
        {
            FOLD_STATUS_NONE = -1,      //默认
            FOLD_STATUS_FOLD = 0,       //折叠
            FOLD_STATUS_UNFOLD = 1,     //展开
        }

        /// <summary>
        /// Four string pointers and three int-backed enums. IconBK and LabelLevel reuse TIPS_LEVEL,
        /// so their zero value is TIPS_LEVEL_NORMAL, and a SelectStatus of zero means
        /// SELECT_STATUS_TRUE.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ITEM_DATA
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Name;
            public TIPS_LEVEL IconBK;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string IconPath;
            public TIPS_LEVEL LabelLevel;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string LabelTxt;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string LabelRemark;
            public SELECT_STATUS SelectStatus;
        }

        /// <summary>
        /// Two string pointers only: 8 bytes in a 32-bit process, 16 in a 64-bit one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ITEM_DATA_TXT
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Title;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Description;
        }

        /// <summary>
        /// The inline array always occupies 1024 pointer slots, which is 8192 bytes in a 64-bit
        /// process, no matter how small ItemsLength is. A list longer than 1024 entries cannot fit
        /// in one message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ListClipboardMessage_IPC
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] Items;
            [MarshalAs(UnmanagedType.I4)]
            public int ItemsLength;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ListClipboardUpdate_IPC
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] Items;  //对应于UI端的listView
            [MarshalAs(UnmanagedType.I4)]
            public int ItemsLength; //个数
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ListDocMessage_IPC
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] Items;
            [MarshalAs(UnmanagedType.I4)]
            public int ItemsLength;
        }

        /// <summary>
        /// Unlike the other list structs, Items here is a single pointer to a block outside the
        /// struct, so the struct stays small and the marshaler copies none of the elements.
        /// ItemsLength is the only bound on how far that block may be read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ListDocUpdate_IPC
        {
            public IntPtr Items;    //对于UI端的listview
            [MarshalAs(UnmanagedType.I4)]
            public int ItemsLength; //个数
        }

        /// <summary>
        /// MultiDeviceSync_IPC and UISyncStatus_IPC carry this setting as a bool rather than as
        /// this enum. Close and Open equal 0 and 1, which line up numerically with false and true.
        /// </summary>
        public enum MULTI_DEVICE_SYNC : int
        {
            Close = 0,
            Open = 1,
        };

        /// <summary>
        /// IsRead is one byte through I1, and the four string pointers follow it directly with no
        /// padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MessageNewFunc_IPC
        {
            [MarshalAs(UnmanagedType.I1)]
            public bool IsRead;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Key;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Title;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Content;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string BkImage;
        }

        /// <summary>
        /// This bool has no MarshalAs, so it crosses as a 4-byte BOOL. The field of the same name
        /// in UISyncStatus_IPC is a one-byte I1, so the two are not interchangeable at the byte
        /// level.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MultiDeviceSync_IPC
        {
            public bool MultiDeviceSync;
        }

        //从Tips发送到Main中的事件
        public enum NEW_FUNC_REPLY_EVENT : int
        {
                /// <summary>
                /// This is the enum's only member, so a zeroed value is always this click event.
                /// </summary>
                NEW_FUNC_REPLY_EVENT_CLICK = 0,
        };

        /// <summary>
        /// Zero is UnSupport, so a NotifyAbilityMessage_IPC left at its default reports no support.
        /// </summary>
        public enum NOTIFY_ABILITY : int
        {
            UnSupport = 0,
            Support = 1,
        }

        /// <summary>
        /// Two inline arrays of 1024 pointers dominate the size: 16384 bytes in a 64-bit process
        /// and 8192 in a 32-bit one, on top of the header and string pointers. ItemsLength and
        /// ItemsTxtLength are separate fields, so the two lists can differ in length.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NormalMessage_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 Timestamp;             //毫秒
            public TIPS_MODE Mode;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 MonopolyTimeout;
            public TIPS_LEVEL Level;
            public TIPS_TYPE Type;
            [MarshalAs(UnmanagedType.LPWStr)]       //参数(CLIPBOARD_ITEM_UPDATE的Guid，TIPS_CLOSE的Guid等)
            public string GuidDes;
            public SHOW_MODE ShowMode;
            [MarshalAs(UnmanagedType.I1)]
            public bool Important;
            [MarshalAs(UnmanagedType.I1)]
            public bool HideClose;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 CloseDelay; //ms value
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public IntPtr[] CloseOption;
            [MarshalAs(UnmanagedType.I4)]
            public int CloseOptionLength; //个数
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleIcon;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleTxt;
            [MarshalAs(UnmanagedType.I1)]
            public bool TitleShowhtml; //是否为web显示
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ContentTxt;
            [MarshalAs(UnmanagedType.I1)]
            public bool ContentShowhtml; //是否为web显示
            [MarshalAs(UnmanagedType.LPWStr)]
            public string BottomTxt;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string BtnTxt;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string BtnSubTxt;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Des;
            public TIPS_LEVEL DesLevel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] Items;
            [MarshalAs(UnmanagedType.I4)]
            public int ItemsLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] ItemsTxt;
            [MarshalAs(UnmanagedType.I4)]
            public int ItemsTxtLength;
            public ACTION_AFTER_CLICK ActionBtnMain;
            public ACTION_AFTER_CLICK ActionBtnSub;
            public ACTION_AFTER_CLICK ActionItem;
            public FOLD_STATUS FoldStatus;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NotifyAbilityMessage_IPC
        {
            public NOTIFY_ABILITY NotifyAbility;
        }

        /// <summary>
        /// Values run 0 to 7 with no gaps. UISyncStatus_IPC carries two of these, DocAuthorize and
        /// ClipboardAuthorize, as 4-byte enum fields.
        /// </summary>
        public enum PHONE_AUTHORIZE_STATUS : int
        {
            AUTHORIZE_STATUS_NONE = 0,      //啥都没有
            AUTHORIZE_STATUS_START = 1,     //开始授权
            AUTHORIZE_STATUS_SHOW_INFO = 2, //显示授权信息
            AUTHORIZE_STATUS_WAITING = 3,   //同步中
            AUTHORIZE_STATUS_FAIL = 4,      //授权失败
            AUTHORIZE_STATUS_FAIL_COMPLETE = 5, //授权失败--完成了授权流程
            AUTHORIZE_STATUS_SUCCESS = 6,   //同步成功
            AUTHORIZE_STATUS_SUCCESS_COMPLETE = 7, //同步成功--通道已建立--同时退出
        }

        public enum PHONE_AUTHORIZE_TYPE : int
        {
            PHONE_AUTHORIZE_TYPE_DOC = 0,   //文件消息同步
            PHONE_AUTHORIZE_TYPE_CLIPBOARD = 1, //剪切板
        }
        /// <summary>
        /// PhoneCLickEnable_IPC and UISyncStatus_IPC.PhoneClickEnable use bool instead of this
        /// enum. Here disable is 0 and enable is 1, the same numbers as false and true.
        /// </summary>
        public enum PHONE_CLICK_ENABLE : int
        {
            disable = 0,
            enable = 1,
        }
        public enum PHONE_HANDOFF_STATUS : int
        {
            SupportCLose = 0,
            SupportOpen = 1,
        }
        public enum PHONE_LOCKED_STATUS : int
        {
            UnLock = 0,     //未锁屏
            Locked = 1,     //锁屏
        }

        //从Tips发送到Main中的事件 -- phone部分
        public enum PHONE_REPLY_EVENT : int
        {
            /// <summary>
            /// These values overlap with REPLY_EVENT, TOOLS_REPLY_EVENT and NEW_FUNC_REPLY_EVENT,
            /// which all start at 0. A bare number therefore names an event only once it is known
            /// which enum it belongs to.
            /// </summary>
            PHONE_REPLY_EVENT_DOC_AUTHORIZE = 0,
            PHONE_REPLY_EVENT_CLIPBOARD_AUTHORIZE = 1,
        }

        /// <summary>
        /// Zero is UnPaired. Every value, including Connected at 2, is explicit, so reordering
        /// members leaves the numbers intact.
        /// </summary>
        public enum PHONE_STATUS : int
        {
            UnPaired = 0,   //未配对
            Disconnected = 1,       //已配对，未连接
            Connected = 2
        }
        /// <summary>
        /// Zero is CONNECTED, so a PadStatusIPCMessage left at its default reports a connected pad
        /// rather than DISCONNECTED, which is 5.
        /// </summary>
        public enum PadStatus : int
        {
            CONNECTED = 0,
            START_CHANGE_MODE = 1,
            CHANGE_MODE_SUC = 2,
            CHANGE_MODE_FAILED = 3,
            /* 进行配对等操作时关闭wifi */
            WIFI_DISABLE = 4,
            DISCONNECTED = 5,
            RECONNECT_START = 6,
            RECONNECT_FAIL = 7,
            RECONNECT_SUCCESS = 8,
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PadStatusIPCMessage
        {
            public PadStatus Status;
        }

        public enum PairAccountInfoType : int
        {
            PairAccInfoNoAcc = 0,          //没登录帐号
            PairAccInfoSameAcc = 1,        //和手机登录的账号相同
            PairAccInfoDifferentAcc = 2,    //和手机登录的账号不相同
            PairAccInfoNoNetWork = 3,      //没有连接网络
            PairAccInfoSameAccNoNetwork = 4 //没有连接网络下，使用帐号名验证
        }

        /// <summary>
        /// One 4-byte TOOLS_PERFORMANCE_TYPE. Zero means TOOLS_BALANCE, so only -1 marks a value
        /// that was never queried.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PerformanceStatus_IPC
        {
            public TOOLS_PERFORMANCE_TYPE status;
        }

        /// <summary>
        /// Eight bytes: the authorization kind followed by its status, both 4-byte ints.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PhoneAuthorizeResult_IPC
        {
            public PHONE_AUTHORIZE_TYPE SyncType;
            public PHONE_AUTHORIZE_STATUS SyncStatus;
        }

        /// <summary>
        /// No MarshalAs, so this bool crosses as a 4-byte BOOL, while PhoneClickEnable in
        /// UISyncStatus_IPC is a single byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PhoneCLickEnable_IPC
        {
            public bool PhoneCLickEnable;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PhoneLocked_IPC
        {
            public PHONE_LOCKED_STATUS PhoneLocked;
        }

        /// <summary>
        /// Phone notification fields follow the shared header. The two icon paths are raw pointers
        /// paired with size fields rather than LPWStr strings, so the marshaler copies only the
        /// pointer values, and the bytes behind them must be read separately using the sizes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PhoneMessage_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 Timestamp;             //毫秒
            public TIPS_MODE Mode;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 MonopolyTimeout;
            public TIPS_LEVEL Level;
            public TIPS_TYPE Type;
            [MarshalAs(UnmanagedType.LPWStr)]       //参数(CLIPBOARD_ITEM_UPDATE的Guid，TIPS_CLOSE的Guid等)
            public string GuidDes;
            public SHOW_MODE ShowMode;
            [MarshalAs(UnmanagedType.I1)]
            public bool Important;
            [MarshalAs(UnmanagedType.I1)]
            public bool HideClose;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 CloseDelay; //ms value
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public IntPtr[] CloseOption;
            [MarshalAs(UnmanagedType.I4)]
            public int CloseOptionLength; //个数
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleIcon;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleTxt;
            [MarshalAs(UnmanagedType.I1)]
            public bool TitleShowhtml; //是否为web显示
            [MarshalAs(UnmanagedType.LPWStr)]
            public string MsgAppName;
            public IntPtr LargeIconPath;
            [MarshalAs(UnmanagedType.I4)]
            public int LargeIconPathSize;
            public IntPtr MsgIconPath;
            [MarshalAs(UnmanagedType.I4)]
            public int MsgIconPathSize;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string MsgContentTitle;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string MsgContent;
            [MarshalAs(UnmanagedType.I4)]
            public int MsgId;
            [MarshalAs(UnmanagedType.I4)]
            public int MsgType;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string MsgKey;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 MsgPostTime; //毫秒数
            [MarshalAs(UnmanagedType.I4)]
            public int MsgAppLock;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PhoneStatusMessage_IPC
        {
            public PHONE_STATUS Status;
        }

        /// <summary>
        /// The shared header, then a 1024-slot pointer array with its count, then one button label
        /// string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PowerMessage_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 Timestamp;             //毫秒
            public TIPS_MODE Mode;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 MonopolyTimeout;
            public TIPS_LEVEL Level;
            public TIPS_TYPE Type;
            [MarshalAs(UnmanagedType.LPWStr)]       //参数(CLIPBOARD_ITEM_UPDATE的Guid，TIPS_CLOSE的Guid等)
            public string GuidDes;
            public SHOW_MODE ShowMode;
            [MarshalAs(UnmanagedType.I1)]
            public bool Important;
            [MarshalAs(UnmanagedType.I1)]
            public bool HideClose;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 CloseDelay; //ms value
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public IntPtr[] CloseOption;
            [MarshalAs(UnmanagedType.I4)]
            public int CloseOptionLength; //个数
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleIcon;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleTxt;
            [MarshalAs(UnmanagedType.I1)]
            public bool TitleShowhtml; //是否为web显示
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] Items;
            [MarshalAs(UnmanagedType.I4)]
            public int ItemsLength;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ButtonContent;
        }

        /// <summary>
        /// Process is an unsigned 32-bit value, so it cannot go negative. ActionItem defaults to 0,
        /// which is the close-main-window action.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ProgressMessage_IPC
        {
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 Timestamp;             //毫秒
            public TIPS_MODE Mode;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 MonopolyTimeout;
            public TIPS_LEVEL Level;
            public TIPS_TYPE Type;
            [MarshalAs(UnmanagedType.LPWStr)]       //参数(CLIPBOARD_ITEM_UPDATE的Guid，TIPS_CLOSE的Guid等)
            public string GuidDes;
            public SHOW_MODE ShowMode;
            [MarshalAs(UnmanagedType.I1)]
            public bool Important;
            [MarshalAs(UnmanagedType.I1)]
            public bool HideClose;
            [MarshalAs(UnmanagedType.U8)]           //uint64
            public UInt64 CloseDelay; //ms value
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public IntPtr[] CloseOption;
            [MarshalAs(UnmanagedType.I4)]
            public int CloseOptionLength; //个数
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleIcon;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TitleTxt;
            [MarshalAs(UnmanagedType.I1)]
            public bool TitleShowhtml; //是否为web显示
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ContentTxt;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 Process;
            public ACTION_AFTER_CLICK ActionItem;
        }

        /// <summary>
        /// Values run 0 to 10 with no gaps. Because the enum is int-backed, any other number still
        /// casts without error and just matches no member.
        /// </summary>
        public enum REPLY_EVENT : int
        {
            REPLY_EVENT_CLICK_ITEM = 0,
            REPLY_EVENT_CLICK_MAIN_BTN = 1,
            REPLY_EVENT_CLICK_SUB_BTN = 2,
            REPLY_EVENT_CLICK_CLOSE_BTN = 3,
            REPLY_EVENT_CLICK_FOLD_BTN = 4,
            REPLY_EVENT_CLICK_CONTENT_LINK = 5,
            REPLY_EVENT_TIPS_CREATE = 6,     //完成创建
            REPLY_EVENT_TIPS_SHOW = 7,       //tips是否显示出来
            REPLY_EVENT_TIPS_CLOSE = 8,       //Tips Close
            REPLY_EVENT_CLICK_SELECT_BTN_PHONE_MSG = 9, // 点击手机消息过来
            REPLY_EVENT_CLICK_CLOSE_BTN_PHONE = 10,  // 手机消息关闭
        }

        /// <summary>
        /// IsRecording is a one-byte I1 bool, so the whole struct is exactly 1 byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RecordStatusMessage_IPC
        {
            [MarshalAs(UnmanagedType.I1)]
            public bool IsRecording;
        }


        /// <summary>
        /// Zero is Disconnected, which is also the value of a freshly zeroed field.
        /// </summary>
        public enum SCREEN_CAST_STATUS : int
        {
            Disconnected = 0,   //未连接（只创建）
            Connected = 1,      //连接（创建和更新）
        }

        /// <summary>
        /// The numbering is the reverse of a bool: TRUE is 0 and FALSE is 1. Casting a bool to this
        /// enum therefore inverts the meaning, and a zero-initialized field reads as selected.
        /// </summary>
        public enum SELECT_STATUS : int
        {
            SELECT_STATUS_NONE = -1,        //默认
            SELECT_STATUS_TRUE = 0  ,       //选中
            SELECT_STATUS_FALSE =  1 ,       //未选中
        }

        public enum SHOW_MODE : int
        {
            SHOW_MODE_CREATE = 0,       //Tips仅有创建一个功能
            SHOW_MODE_UPDATE = 1,       //Tips仅有更新一个功能
            SHOW_MODE_CREATE_AND_UPDATE = 2,    //Tips有创建和更新两个功能
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ScreenCastStatusMessage_IPC
        {
            public SCREEN_CAST_STATUS Status;
        }
        /// <summary>
        /// NONE is -1, so a zeroed Level in any message means NORMAL. ERROR, at 2, is the highest
        /// value.
        /// </summary>
        public enum TIPS_LEVEL : int
        {
            TIPS_LEVEL_NONE = -1,
            TIPS_LEVEL_NORMAL = 0,
            TIPS_LEVEL_SUGGEST = 1,
            TIPS_LEVEL_ERROR = 2
        }

        public enum TIPS_MODE : int
        {
            TIPS_MODE_CONCURRENCY = 0,        //并发
            TIPS_MODE_MONOPOLY = 1,          //独占
        }
        /// <summary>
        /// Values run -1 to 7. The Type field of the shared message header holds one of these, and
        /// a zeroed Type means NORMAL.
        /// </summary>
        public enum TIPS_TYPE : int
        {
            TIPS_TYPE_NONE = -1,
            TIPS_TYPE_NORMAL = 0,
            TIPS_TYPE_POWER = 1,
            TIPS_TYPE_PROCESS = 2,
            TIPS_TYPE_DEFAULT = 3,     //默认形式--文件、剪切板分享失败--"查找手机"
            TIPS_TYPE_DOCUMENT = 4,    //手机文件分享
            TIPS_TYPE_CLIPBOARD = 5, //  剪切板
            TIPS_TYPE_HICAST = 6,       //多屏关闭时
            TIPS_TYPE_PHONE = 7,       //手机信息通知
        }

        public enum TOOLS_PERFORMANCE_TYPE : int
        {
            TOOLS_NONE = -1,       //无意义值--未查询
            TOOLS_BALANCE = 0,     //默认-均衡模式--平衡
            TOOLS_PERFORMANCE = 1, //性能模式
            TOOLS_ENERGY = 2,     //节能模式
        }
        //从Tips发送到Main中的事件 -- tools部分
        public enum TOOLS_REPLY_EVENT : int
        {
            TOOLS_REPLY_EVENT_RECORD_CLICK = 0,
            TOOLS_REPLY_EVENT_PERFORMANCE_QUERY = 1,
            TOOLS_REPLY_EVENT_PERFORMANCE_SET = 2,
        }
        //从Main发送到Tips中的事件 -- tipsClose
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TipsCloseUpdate_IPC
        {
            /// <summary>
            /// Only the four fields common to the update structs, plus GuidDes as one string
            /// pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int ID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Guid;
            [MarshalAs(UnmanagedType.I8)]           //Int64
            public Int64 Timestamp;             //毫秒
            public UPDATE_TYPE UpdateType;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string GuidDes;
        }
        /// <summary>
        /// Holds five UIMenuStatus_IPC values inline, not as pointers. Each is two one-byte bools,
        /// so the whole struct is 10 bytes and does not vary with process bitness.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UILayoutStatus_IPC
        {
            public UIMenuStatus_IPC MenuMessage;
            public UIMenuStatus_IPC MenuDoc;
            public UIMenuStatus_IPC MenuClipboard;
            public UIMenuStatus_IPC MenuComputerMessage;    // 多屏消息中心
            public UIMenuStatus_IPC MenuPhoneMessage;       // 手机消息中心
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UIMenuStatus_IPC
        {
            [MarshalAs(UnmanagedType.I1)]
            public bool IsChoose; //MainWindow选择标识
            [MarshalAs(UnmanagedType.I1)]
            public bool IsNew;  //MainWindow New标识
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UISyncClipboard_IPC
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] ClipboardItems;  //增量更新
            [MarshalAs(UnmanagedType.I4)]
            public int ClipboardItemsLength; //个数
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UISyncDoc_IPC
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] DocItems;  //增量更新
            [MarshalAs(UnmanagedType.I4)]
            public int DocItemsLength; //个数
        }
        /// <summary>
        /// Two 1024-slot arrays, each followed by its count, then PowerItem as a single pointer.
        /// Each array can reference up to 1024 records, but PowerItem can reference only one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UISyncMessage_IPC
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] NormalItems;  //增量更新
            [MarshalAs(UnmanagedType.I4)]
            public int NormalItemsLength; //个数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public IntPtr[] ProgressItems;  //进度
            [MarshalAs(UnmanagedType.I4)]
            public int ProgressItemsLength; //个数
            public IntPtr PowerItem;
        }
        /// <summary>
        /// Field widths mix 4-byte ints and enums, one-byte I1 bools, and two pointer-sized fields,
        /// so with Pack = 1 several fields sit at unaligned offsets. RecordStatus is at offset 8
        /// and DocAuthorize at 9, and the total is 39 bytes in a 32-bit process and 47 in a 64-bit
        /// one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UISyncStatus_IPC
        {
            /// <summary>
            /// PhoneStatus, ScreenCastState, NotifyAbility, PhoneLocked and PadState are plain
            /// ints, so no enum type is attached to them in this struct.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int PhoneStatus;
            [MarshalAs(UnmanagedType.I4)]
            public int ScreenCastState;
            [MarshalAs(UnmanagedType.I1)]
            public bool RecordStatus;
            public PHONE_AUTHORIZE_STATUS DocAuthorize;
            public PHONE_AUTHORIZE_STATUS ClipboardAuthorize;
            /// <summary>
            /// DocSync and LayoutStatus are bare pointers. The marshaler copies their values
            /// without following them, so the records they address are read separately.
            /// </summary>
            public IntPtr DocSync;
            public IntPtr LayoutStatus;
            [MarshalAs(UnmanagedType.I4)]
            public int NotifyAbility;
            [MarshalAs(UnmanagedType.I1)]
            public bool MultiDeviceSync;
            [MarshalAs(UnmanagedType.I4)]
            public int PhoneLocked;
            [MarshalAs(UnmanagedType.I1)]
            public bool PhoneClickEnable;
            [MarshalAs(UnmanagedType.I4)]
            public int PadState;
        }


        /// <summary>
        /// NONE sits at -1, leaving zero for POWER_CHARTER. An update whose UpdateType was never
        /// set therefore reads as a power chart update.
        /// </summary>
        public enum UPDATE_TYPE : int
        {
            UPDATE_TYPE_NONE = -1,
            UPDATE_TYPE_POWER_CHARTER = 0,
            UPDATE_TYPE_TIPS_CLOSE = 1,
            UPDATE_TYPE_ACCOUNT_STATUS = 2,
            UPDATE_TYPE_PHONE_STATUS = 3,   //手机type -- 3
            UPDATE_TYPE_CLIPBOARD = 4,      //剪切板type -- 4
            UPDATE_TYPE_DOCUMENT = 5,       //文件type -- 5
            UPDATE_TYPE_TOOLS = 6,
        }

        /// <summary>
        /// Zero is UnLogin, so an AccountStatus_IPC left at its default reports a logged-out user.
        /// </summary>
        public enum USER_ACCOUNT_STATUS : int
        {
            UnLogin = 0,    //未登录
            Login = 1,      //已登录
        }
    }
}

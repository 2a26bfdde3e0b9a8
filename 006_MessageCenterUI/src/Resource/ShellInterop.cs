/*
 * Declares the Win32 calls, structure, flags and COM interface used to get a file type's icon from
 * the system image list. SHGetFileInfo gives the icon index, SHGetImageList gives the image list
 * of the wanted size, and IImageList.GetIcon gives the icon handle. That handle is unmanaged and
 * must be released with DestroyIcon.
 */
using System;
using System.Runtime.InteropServices;

namespace MessageCenterUI.Resource
{
    /// <summary>
    /// The shell and user32 calls that UICommonTools uses to fetch a file type's jumbo icon.
    /// </summary>
    public static class Shell32
    {
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", CharSet = CharSet.Unicode)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        /// <summary>
        /// Imported by ordinal; ppv receives the image list whose size iImageList picks from SHIL.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "#727")]
        public static extern int SHGetImageList(int iImageList, ref Guid riid, ref IImageList ppv);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// These fixed sizes must match the native structure, or cbFileInfo and the fields laid out
        /// after them would be wrong.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    [Flags]
    public enum SHGFI : uint
    {
        /// <summary>
        /// With UseFileAttributes the path need not exist; only its extension is looked at.
        /// </summary>
        UseFileAttributes = 0x000000010,
        SysIconIndex = 0x000004000,
    }

    public enum SHIL
    {
        SHIL_LARGE = 0,
        SHIL_SMALL = 1,
        SHIL_EXTRALARGE = 2,
        SHIL_SYSSMALL = 3,
        SHIL_JUMBO = 4,
    }

    [Flags]
    public enum ImageListDrawItemConstants
    {
        ILD_TRANSPARENT = 0x00000001,
        ILD_IMAGE = 0x00000020,
    }

    /// <summary>
    /// The comctl32 image list. The methods before GetIcon are declared only to keep GetIcon at
    /// its place in the interface's method table.
    /// </summary>
    [ComImport]
    [Guid("46EB5926-582E-4017-9FDF-E8998DAA0950")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImageList
    {
        /// <summary>
        /// PreserveSig returns each HRESULT as the int result instead of throwing.
        /// </summary>
        [PreserveSig]
        int Add(IntPtr hbmImage, IntPtr hbmMask, ref int pi);
        [PreserveSig]
        int ReplaceIcon(int i, IntPtr hicon, ref int pi);
        [PreserveSig]
        int SetOverlayImage(int iImage, int iOverlay);
        [PreserveSig]
        int Replace(int i, IntPtr hbmImage, IntPtr hbmMask);
        [PreserveSig]
        int AddMasked(IntPtr hbmImage, int crMask, ref int pi);
        [PreserveSig]
        int Draw(IntPtr pimldp);
        [PreserveSig]
        int Remove(int i);
        [PreserveSig]
        int GetIcon(int i, int flags, ref IntPtr picon);
    }
}

using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Security.Principal;

namespace VerifyTrust
{
    /// <summary>
    /// Class representing the WINTRUST_FILE_INFO structure.
    /// See Public\SDK\Inc\Wintrust.h for more details
    /// </summary>
    internal struct WINTRUST_FILE_INFO : IDisposable
    {
        /// <summary>
        /// Field order and sizes mirror the native structure, because it is marshaled by position.
        /// </summary>
        public UInt32 cbStruct;
        /// <summary>
        /// Marshaled as a UTF-16 path on NT-family Windows.
        /// </summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pcwszFilePath;
        public IntPtr hFile;
        public IntPtr pgKnownSubject;

        /// <summary>
        /// Constructs a new instance of the WINTRUST_FILE_INFO class
        /// with the required information
        /// </summary>
        /// <param name="fileName">The full path to the binary to verify</param>
        /// <param name="subject">Guid that represents the subject to verify.
        /// Can be Guid.Empty to indicate an unknown subject
        /// </param>
        public WINTRUST_FILE_INFO(string fileName, Guid subject)
        {
            // cbStruct is the marshaled size: 16 bytes in a 32-bit process, 32 in a 64-bit one.
            cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
            pcwszFilePath = fileName;
            // Guid.Empty means no known subject, so the pointer stays null and WinTrust works out
            // the file type itself.
            if (subject != Guid.Empty)
            {
                pgKnownSubject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));
                Marshal.StructureToPtr(subject, pgKnownSubject, true);
            }
            else
            {
                pgKnownSubject = IntPtr.Zero;
            }
            // No open handle is passed, so WinTrust opens the file by its path.
            hFile = IntPtr.Zero;
        }

        /// <summary>
        /// Disposes an instance of the WINTRUST_FILE_INFO class
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Disposes an instance of the WINTRUST_FILE_INFO class
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Only frees when the constructor allocated a subject GUID.
            if (pgKnownSubject != IntPtr.Zero)
            {
                Marshal.DestroyStructure(pgKnownSubject, typeof(Guid));
                Marshal.FreeHGlobal(pgKnownSubject);
            }
        }
    }
}

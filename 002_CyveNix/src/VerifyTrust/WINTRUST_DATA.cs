using System;
using System.Runtime.InteropServices;

namespace VerifyTrust
{
    /// <summary>
    /// Class representing the WINTRUST_DATA structure.
    /// See Public\SDK\Inc\Wintrust.h for more details
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct WINTRUST_DATA
    {
        /// <summary>
        /// Field order and sizes mirror the native structure, and every field is blittable, because
        /// it is copied with StructureToPtr over fresh memory and read back with PtrToStructure.
        /// </summary>
        public UInt32 cbStruct;
        public IntPtr pPolicyCallbackData;
        public IntPtr pSIPClientData;
        public UiChoice dwUIChoice;
        public UInt32 fdwRevocationChecks;
        public UInt32 dwUnionChoice;
        public IntPtr pFile;
        public StateAction dwStateAction;
        public IntPtr hWVTStateData;
        public IntPtr pwszURLReference;
        public TrustProviderFlags dwProvFlags;
        public UInt32 dwUIContext;
        public IntPtr pSignatureSettings;

        /// <summary>
        /// Describes a check of one file, without UI, that keeps its state data open until a
        /// second call with StateAction.Close.
        /// </summary>
        /// <param name="fileInfo">The file to verify; copied into unmanaged memory for pFile</param>
        /// <param name="flags">The trust provider flags (dwProvFlags)</param>
        public WINTRUST_DATA(WINTRUST_FILE_INFO fileInfo, TrustProviderFlags flags)
        {
            cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
            pPolicyCallbackData = IntPtr.Zero;
            pSIPClientData = IntPtr.Zero;
            dwUIChoice = UiChoice.NoUI;
            // WTD_REVOKE_NONE: revocation is governed by dwProvFlags.
            fdwRevocationChecks = 0;
            // WTD_CHOICE_FILE: pFile points to a WINTRUST_FILE_INFO.
            dwUnionChoice = 1;
            pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
            Marshal.StructureToPtr(fileInfo, pFile, false);
            dwStateAction = StateAction.Verify;
            hWVTStateData = IntPtr.Zero;
            pwszURLReference = IntPtr.Zero;
            dwProvFlags = flags;
            // WTD_UICONTEXT_EXECUTE
            dwUIContext = 0;
            pSignatureSettings = IntPtr.Zero;
        }
    }

    /// <summary>
    /// dwProvFlags values of wintrust.h (WTD_*).
    /// </summary>
    [Flags]
    internal enum TrustProviderFlags : uint
    {
        RecovationCheckChainExcludeRoot = 0x00000080,
        CacheOnlyUrlRetrieval = 0x00001000
    }

    /// <summary>
    /// dwUIChoice values of wintrust.h (WTD_UI_*).
    /// </summary>
    internal enum UiChoice : uint
    {
        NoUI = 2
    }

    /// <summary>
    /// dwStateAction values of wintrust.h (WTD_STATEACTION_*).
    /// </summary>
    internal enum StateAction : uint
    {
        Verify = 1,
        Close = 2
    }
}

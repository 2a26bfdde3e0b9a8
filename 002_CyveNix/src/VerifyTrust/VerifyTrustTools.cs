/*
 * Checks an Authenticode signature through WinVerifyTrust and then compares the signer
 * certificate's subject common name with an expected string. VerifyDigitalSignature marshals a
 * policy GUID and a WINTRUST_DATA block into unmanaged memory, runs the verify call, and reads the
 * state handle back. It walks from provider data to the first signer and its first certificate,
 * gets the common name through GetCertificateDescription, and finally calls WinVerifyTrust again
 * with a Close state action. VerifySafeInspectionDll applies this check to the native library
 * beside the executable, whose entry point is also imported here.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace VerifyTrust
{
    /// <summary>
    /// Class with native VerifyTrust helper methods
    /// </summary>
    public static class VerifyTrustTools
    {
        private const uint CertNameAttrType = 3;

        /// <summary>
        /// szOID_COMMON_NAME as a null-terminated ANSI string, the pvTypePara of CertNameAttrType.
        /// Allocated once for the life of the process.
        /// </summary>
        private static readonly IntPtr CommonNameOid = Marshal.StringToHGlobalAnsi("2.5.4.3");

        #region Native Methods

        [DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
        private static extern uint WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWinTrustData);

        [DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
        private static extern IntPtr WTHelperProvDataFromStateData(IntPtr hStateData);

        [DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
        private static extern IntPtr WTHelperGetProvSignerFromChain(IntPtr pProvData, uint idxSigner, bool fCounterSigner, uint idxCounterSigner);

        [DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
        private static extern IntPtr WTHelperGetProvCertFromChain(IntPtr pSgnr, uint idxCert);

        [DllImport("Crypt32.dll", PreserveSig = true, SetLastError = false)]
        private static extern uint CertGetNameStringW(IntPtr pCertContext, uint dwType, uint dwFlags, IntPtr pvTypePara, IntPtr pszNameString, uint cchNameString);

        /// <summary>
        /// Cdecl import; the library is found and loaded only when this method is first called.
        /// </summary>
        [DllImport("SafeInspection.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StartSafeInspection();

        public static bool VerifySafeInspectionDll()
        {
            // The path is built from the executable's folder, and the expected common name is
            // matched exactly.
            return VerifyDigitalSignature(System.Windows.Forms.Application.StartupPath + "\\SafeInspection.dll", "Example Gadget Corp.");
        }

        /// <summary>
        /// Returns the subject's common name in a block that the caller frees with FreeHGlobal.
        /// </summary>
        private static unsafe IntPtr GetCertificateDescription(IntPtr certCtx)
        {
            uint cbSize;
            IntPtr pwszStr = IntPtr.Zero;

            // Called first with no buffer, CertGetNameStringW returns the needed length in
            // characters, counting the terminator.
            cbSize = CertGetNameStringW(certCtx, CertNameAttrType, 0, CommonNameOid, IntPtr.Zero, 0);
            if (cbSize != 0)
            {
                // UTF-16 uses two bytes per character, so a four-character count (three letters
                // plus terminator) allocates 8 bytes.
                pwszStr = Marshal.AllocHGlobal((int)(cbSize * 2));
                if (pwszStr == IntPtr.Zero)
                {
                    return pwszStr;
                }

                CertGetNameStringW(certCtx, CertNameAttrType, 0, CommonNameOid, pwszStr, cbSize);
            }

            //返回证书信息 
            return pwszStr;
        }
        #endregion

        /// <summary>
        /// Returns true only when WinVerifyTrust returns 0; when the signer certificate can be
        /// read, its subject's common name must also equal fileSignature (ordinal, case-sensitive).
        /// </summary>
        public static bool VerifyDigitalSignature(string fileName, string fileSignature, bool allowNetworkCheck = false)
        {
            bool isSigned = false;
            // Passed to WinVerifyTrust as the action ID choosing the verification policy.
            Guid policyGuid = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");

            using (WINTRUST_FILE_INFO fileInfo = new WINTRUST_FILE_INFO(fileName, Guid.Empty))
            {
                using (UnmanagedPointer guidPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid))), AllocMethod.HGlobal))
                {
                    using (UnmanagedPointer wvtDataPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_DATA))), AllocMethod.HGlobal))
                    {

                        // With network checks allowed, revocation is checked for the chain but not
                        // the root; otherwise only cached data is used, so the call makes no
                        // network request.
                        TrustProviderFlags p = TrustProviderFlags.RecovationCheckChainExcludeRoot;
                        if (!allowNetworkCheck)
                        {
                            //通过缓存检查，不做网络验证
                            p = TrustProviderFlags.CacheOnlyUrlRetrieval;
                        }

                        WINTRUST_DATA trustData1 = new WINTRUST_DATA(fileInfo, p);

                        IntPtr pGuid = guidPtr;
                        IntPtr pData = wvtDataPtr;

                        Marshal.StructureToPtr(policyGuid, pGuid, true);
                        Marshal.StructureToPtr(trustData1, pData, true);

                        // A zero return is the only result treated as a valid signature; any error
                        // code leaves isSigned false.
                        isSigned = (WinVerifyTrust(IntPtr.Zero, pGuid, pData) == 0);

                        // Read back because WinVerifyTrust writes the state handle into the
                        // unmanaged copy, not into trustData1.
                        WINTRUST_DATA trustData = (WINTRUST_DATA)Marshal.PtrToStructure(pData, typeof(WINTRUST_DATA));

                        IntPtr pProvData = WTHelperProvDataFromStateData(trustData.hWVTStateData);

                        if (pProvData != IntPtr.Zero)
                        {
                            // Index 0 with fCounterSigner false selects the primary signer, not a
                            // countersigner.
                            IntPtr pSigner = WTHelperGetProvSignerFromChain(pProvData, 0, false, 0);
                            if (pSigner != IntPtr.Zero)
                            {
                                // Certificate index 0 in the signer's chain is the signing
                                // certificate itself.
                                IntPtr pCertContext = WTHelperGetProvCertFromChain(pSigner, 0);
                                if (pCertContext != IntPtr.Zero)
                                {
                                    CRYPT_PROVIDER_CERT cert = (CRYPT_PROVIDER_CERT)Marshal.PtrToStructure(pCertContext, typeof(CRYPT_PROVIDER_CERT));

                                    if (cert.pCert != IntPtr.Zero)
                                    {
                                        IntPtr strCert = GetCertificateDescription(cert.pCert);
                                        if (strCert != IntPtr.Zero)
                                        {
                                            string ret = Marshal.PtrToStringUni(strCert);
                                            Marshal.FreeHGlobal(strCert);
                                            // A name mismatch can turn a passing result into
                                            // false, but a matching name never turns a failing
                                            // result into true.
                                            isSigned = isSigned && ret == fileSignature;
                                        }
                                    }
                                }
                            }
                        }

                        // The Close pass releases the state data that every pointer above came
                        // from, so it must run only after the name has been read.
                        trustData.dwUIChoice = UiChoice.NoUI;
                        trustData.dwStateAction = StateAction.Close;
                        Marshal.StructureToPtr(trustData, pData, true);
                        WinVerifyTrust(IntPtr.Zero, pGuid, pData);
                    }
                }
            }
            return isSigned;
        }
    }
}

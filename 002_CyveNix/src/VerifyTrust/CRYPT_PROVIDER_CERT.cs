/*
 * Managed copy of the native CRYPT_PROVIDER_CERT record that WinVerifyTrust keeps for each
 * certificate in a signer's chain. VerifyDigitalSignature marshals one out of the pointer returned
 * for the signer's first certificate and reads only pCert, the certificate context handed on to
 * CertGetNameStringW. Field order and widths must match the native layout, because
 * Marshal.PtrToStructure copies the bytes in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace VerifyTrust
{
    /// <summary>
    /// As a struct it gets sequential layout by default; reordering or retyping any field would
    /// shift every later offset.
    /// </summary>
    internal struct CRYPT_PROVIDER_CERT : IDisposable   
    {
        /// <summary>
        /// Size of the native structure, as reported by the provider.
        /// </summary>
        public UInt32 cbStruct;
        public IntPtr pCert;
        /// <summary>
        /// Each flag is marshaled as a four-byte Win32 BOOL rather than a one-byte bool, which
        /// keeps the offsets of the fields after it aligned with the native record.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public bool fCommercial;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fTrustedRoot;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fSelfSigned;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fTestCert;
        public UInt32 dwRevokedReason;
        public UInt32 dwConfidence;
        public UInt32 dwError;
        public IntPtr pTrustListContext;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fTrustListSignerCert;
        public IntPtr pCtlContext;
        public UInt32 dwCtlError;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fIsCyclic;
        public IntPtr pChainElement;

        /// <summary>
        /// Copies every argument into the field of the same name; the marshaling code in this
        /// library does not call it.
        /// </summary>
        public CRYPT_PROVIDER_CERT(UInt32 cbStruct,
                                   IntPtr pCert,
                                   bool fCommercial,
                                   bool fTrustedRoot,
                                   bool fSelfSigned,
                                   bool fTestCert,
                                   UInt32 dwRevokedReason,
                                   UInt32 dwConfidence,
                                   UInt32 dwError,
                                   IntPtr pTrustListContext,
                                   bool fTrustListSignerCert,
                                   IntPtr pCtlContext,
                                   UInt32 dwCtlError,
                                   bool fIsCyclic,
                                   IntPtr pChainElement)
        {
            this.cbStruct = cbStruct;
            this.pCert = pCert;
            this.fCommercial = fCommercial;
            this.fTrustedRoot = fTrustedRoot;
            this.fSelfSigned = fSelfSigned;
            this.fTestCert = fTestCert;
            this.dwRevokedReason = dwRevokedReason;
            this.dwConfidence = dwConfidence;
            this.dwError = dwError;
            this.pTrustListContext = pTrustListContext;
            this.fTrustListSignerCert = fTrustListSignerCert;
            this.pCtlContext = pCtlContext;
            this.dwCtlError = dwCtlError;
            this.fIsCyclic = fIsCyclic;
            this.pChainElement = pChainElement;
        }

        /// <summary>
        /// Only pointers read out of the provider's data are held here, so this struct owns no
        /// memory to release.
        /// </summary>
        public void Dispose()
        {
            //nothing to free, unless we duplicate the certificate context
        }
    }
}

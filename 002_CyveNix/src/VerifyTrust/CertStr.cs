namespace VerifyTrust
{
    /// <summary>
    /// Name string types of wincrypt.h (CERT_*_NAME_STR). Four bytes, since its address is passed
    /// to CertGetNameStringW as a DWORD pointer.
    /// </summary>
    internal enum CertStr : uint
    {
        CertX500NameStr = 3
    }
}

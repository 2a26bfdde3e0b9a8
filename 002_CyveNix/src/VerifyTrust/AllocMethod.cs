namespace VerifyTrust
{
    /// <summary>
    /// The allocator an UnmanagedPointer frees its block with.
    /// </summary>
    internal enum AllocMethod
    {
        HGlobal,
        CoTaskMem
    }
}

/*
 * Wraps a raw unmanaged pointer together with the allocator that produced it, so a using block
 * frees it with the matching Marshal call. The finalizer frees it too if Dispose is never called.
 * The implicit conversion lets the wrapper be passed wherever an IntPtr is expected.
 */
using System;
using System.Runtime.InteropServices;

namespace VerifyTrust
{
    internal sealed class UnmanagedPointer : IDisposable
    {
        private IntPtr m_ptr;
        private AllocMethod m_meth;

        internal UnmanagedPointer(IntPtr ptr, AllocMethod method)
        {
            m_meth = method;
            m_ptr = ptr;
        }

        ~UnmanagedPointer()
        {
            Dispose(false);
        }

        /// <summary>
        /// Zeroing the pointer after freeing makes a second Dispose, or the finalizer after
        /// Dispose, do nothing; a method other than HGlobal or CoTaskMem frees nothing but still
        /// clears the pointer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (m_ptr != IntPtr.Zero)
            {
                if (m_meth == AllocMethod.HGlobal)
                {
                    Marshal.FreeHGlobal(m_ptr);
                }
                else if (m_meth == AllocMethod.CoTaskMem)
                {
                    Marshal.FreeCoTaskMem(m_ptr);
                }
                m_ptr = IntPtr.Zero;
            }

            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// After Dispose this yields IntPtr.Zero; a null wrapper throws NullReferenceException.
        /// </summary>
        public static implicit operator IntPtr(UnmanagedPointer ptr)
        {
            return ptr.m_ptr;
        }
    }
}

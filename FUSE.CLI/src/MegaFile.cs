/*
 * Holds a caller-supplied Stream together with a native object created from it, and the instance
 * owns both from construction on. Disposal releases the native object first and then closes the
 * stream. Because both fields are cleared afterwards, a second Dispose call finds nothing left to
 * release or close.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace FUSE.CLI
{
    public unsafe partial class MegaFile:IDisposable
    {
        public MegaFile(Stream stream) {
            m_stream = stream;
            m_object = Native.CreateMegaFile(stream);
        }
        private void DisposeUnmanaged() {
            FUSE.MegaFile* native = m_object;
            if (native != null) {
                Native.ReleaseMegaFile(native);
            }
            m_object = null;
            if (m_stream != null) {
                m_stream.Close();
                m_stream = null;
            }
        }
        private void DisposeManaged() {
            DisposeUnmanaged();
        }
        /// <summary>
        /// Both branches end in DisposeUnmanaged(), so explicit and non-explicit disposal run
        /// the same cleanup.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                DisposeManaged();
            } else {
                DisposeUnmanaged();
            }
        }
        public void Dispose() {
            Dispose(true);
            // SuppressFinalize tells the runtime not to run finalization for this instance once
            // cleanup has already happened.
            GC.SuppressFinalize(this);
        }
        private Stream m_stream;
        private FUSE.MegaFile* m_object;
    }
}

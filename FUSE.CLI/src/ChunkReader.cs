/*
 * Pairs a caller-supplied Stream with a native chunk reader created from that stream, and routes
 * node opening through the native object. Disposing releases the native reader, then closes the
 * stream, so the stream's lifetime ends with the reader's.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace FUSE.CLI
{
    public unsafe class ChunkReader:IDisposable
    {
        public ChunkReader(Stream stream) {
            m_stream = stream;
            m_object = Native.CreateChunkReader(stream);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool OpenNode(){
            return Native.OpenNode(m_object);
        }
        private void DisposeManaged() {
            DisposeUnmanaged();
        }
        private void DisposeUnmanaged() {
            FUSE.ChunkReader* native = m_object;
            if (native != null) {
                Native.ReleaseChunkReader(native, 1u);
            }
            // Clearing the pointer and the stream field makes a repeated Dispose skip both the
            // native release and a second Close.
            m_object = null;
            if (m_stream != null) {
                m_stream.Close();
                m_stream = null;
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                DisposeManaged();
            } else {
                DisposeUnmanaged();
            }
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private Stream m_stream;
        private FUSE.ChunkReader* m_object;
    }
}

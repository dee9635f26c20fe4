using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace FUSE.CLI
{
    public unsafe partial class MegaFile:IDisposable
    {
        private void DisposeManaged() {
            bin();
        }
        /// <summary>
        /// Both branches end in bin(), so explicit and non-explicit disposal run the same cleanup.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                DisposeManaged();
            } else {
                bin();
            }
        }
        public void Dispose() {
            Dispose(true);
            // Finalization is skipped after explicit cleanup.
            GC.SuppressFinalize(this);
        }
        private Stream m_stream;
        private FUSE.MegaFile* m_object;
    }
}

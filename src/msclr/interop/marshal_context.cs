/*
 * Owns native buffers made while marshaling managed data. UnicodeStringMarshaler copies a string
 * into an HGlobal UTF-16 buffer and hands its address out through the caller's pointer.
 * NativeBufferHandle deletes an sbyte array. marshal_context keeps objects in _clean_up_list and
 * disposes each disposable entry when it is itself disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class NativeBufferHandle : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private unsafe void FreeBuffer()
        {
            Module1.DeleteArray(_ptr);
            GC.KeepAlive(this);
        }

        private unsafe void Cleanup()
        {
            Module1.DeleteArray(_ptr);
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose(bool bone)
        {
            if (bone)
            {
                Module1.DeleteArray(_ptr);
                _ptr = null;
                GC.KeepAlive(this);
            }
            else
            {
                Cleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        ~NativeBufferHandle()
        {
            Dispose(false);
        }
    }

    internal class UnicodeStringMarshaler : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe UnicodeStringMarshaler(ushort** _to_object, string _from_object)
        {
            // The caller receives a pointer into memory this object still owns, so it stays valid
            // only until Cleanup frees it.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (ushort*)_ip.ToPointer();
        }

        private void Release()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // Zeroing _ip after the free turns a later Dispose or the finalizer into a no-op.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }
        }

        protected virtual void Dispose(bool bone)
        {
            Cleanup();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~UnicodeStringMarshaler()
        {
            Dispose(false);
        }
    }

    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context() { }

        private void CleanUp()
        {
            foreach (object o in _clean_up_list)
            {
                // Entries that are not IDisposable are skipped.
                IDisposable i = o as IDisposable;
                if (i != null)
                    i.Dispose();
            }
        }

        protected virtual void Dispose(bool bone)
        {
            // CleanUp runs only on explicit disposal, because this class declares no finalizer.
            if (bone)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// A 16-byte native value. Destroy forwards its address unchanged.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct exception_ptr
    {
        private long _data;

        [SpecialName]
        public unsafe static void Destroy(exception_ptr* _This)
        {
            Module1.__ExceptionPtrDestroy((void*)_This);
        }
    }

    [NativeCppClass]
    internal struct EdPointer
    {
        /// <summary>
        /// Copying does nothing, because this type carries no fields.
        /// </summary>
        [SpecialName]
        public unsafe static void CopyFrom(EdPointer* _This, EdPointer* _Right)
        {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeValueWrapper
    {
        private long _value;

        [SpecialName]
        public unsafe static void CopyFrom(NativeValueWrapper* _This, NativeValueWrapper* _Right)
        {
            // A null destination makes the copy a no-op.
            if (_This != null)
            {
                Module1.dmr(_This, _Right);
            }
        }
    }
}

namespace std.filesystem
{
    /// <summary>
    /// A 48-byte native value. The copy is skipped for a null destination, and Destroy always
    /// forwards.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [UnsafeValueType]
    [NativeCppClass]
    internal struct PathBuffer
    {
        private long _data;

        [SpecialName]
        public unsafe static void CopyFrom(PathBuffer* _This, PathBuffer* _Right)
        {
            if (_This != null)
            {
                Module1.dxd(_This, _Right);
            }
        }

        [SpecialName]
        public unsafe static void Destroy(PathBuffer* _This)
        {
            Module1.dxc(_This);
        }
    }
}

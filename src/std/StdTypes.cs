/*
 * Gives fixed-size managed layouts to native standard-library values, so unsafe code can hold them
 * and pass their addresses. Only exception_ptr, EdPointer, NativeValueWrapper and path carry
 * methods. Each of those methods takes the instance as an explicit pointer. Apart from EdPointer's
 * empty copy, each forwards that pointer unchanged to a Module1 routine. The forwarding copy
 * methods test only the destination, and the destroy methods test nothing. All other types hold a
 * single private word, with any further bytes up to their Size left unnamed, or have no fields at
 * all.
 */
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
        /// <summary>
        /// Only the first of the two words set by Size = 16 is named; the second has no field.
        /// </summary>
        private long _data;

        /// <summary>
        /// This type has no CopyFrom, so a by-value copy in managed code just duplicates the 16
        /// bytes. A null _This is passed to __ExceptionPtrDestroy as is.
        /// </summary>
        [SpecialName]
        public unsafe static void Destroy(exception_ptr* _This)
        {
            Module1.__ExceptionPtrDestroy(_This);
        }
    }

    /// <summary>
    /// With no fields the struct takes one byte. Its CopyFrom never dereferences either pointer, so
    /// null arguments simply return.
    /// </summary>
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
        /// <summary>
        /// Unlike path and exception_ptr, this type has no Destroy, so only copying is routed
        /// through Module1.
        /// </summary>
        private long _value;

        [SpecialName]
        public unsafe static void CopyFrom(NativeValueWrapper* _This, NativeValueWrapper* _Right)
        {
            // A null destination makes the copy a no-op.
            if (_This != null)
            {
                // _Right is not tested, so a null source is still handed to
                // CopyConstructNativeValue whenever the destination is non-null.
                Module1.CopyConstructNativeValue(_This, _Right);
            }
        }
    }

    // Vectors: word 0 the first element, word 1 one past the last element, word 2 one past the
    // end of the block.
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct RuntimeObjectVector
    {
        /// <summary>
        /// Size = 24 reserves three words, but only word 0 has a field. Copying the struct copies
        /// all 24 bytes, including the two unnamed words.
        /// </summary>
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct StringHandleVector
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct TypeHandleVector
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct im
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct StringVectorValue
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct QStringVectorValue
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct StringAllocatorHolder
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct QStringHolder
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct AfbHolder
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct AfbHolderAlt
    {
        private long _first;
    }

    // Strings: word 0 the buffer or null, word 1 the length, word 2 the capacity. wstring holds
    // 16-bit chars, string bytes.
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct wstring
    {
        /// <summary>
        /// Size = 32 reserves four words. Only the first is named, and no managed member here reads
        /// any of them.
        /// </summary>
        private long _buffer;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct @string
    {
        private long _buffer;
    }

    // Pairs of two words.
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct AemHandle
    {
        /// <summary>
        /// Size = 16 holds two words; only the first is named.
        /// </summary>
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct AeoHandle
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct aep
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct aez
    {
        private long _first;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct afc
    {
        private long _first;
    }

    // Eight-byte slots: a pointer, or a GC handle as an integer.
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct QStringValue
    {
        /// <summary>
        /// The field is declared as long, so the slot is eight bytes on every platform whether it
        /// holds an address or an integer.
        /// </summary>
        private long _value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct AexSlot
    {
        private long _value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct TypeIdTuple
    {
        private long _value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct PointerSlot
    {
        private long _value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct _Iterator_base12
    {
        private long _value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct aeb
    {
        private long _value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct aen
    {
        private long _value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct aeq
    {
        private long _value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct akc
    {
        private long _value;
    }

    // Tags and stateless allocators: only pointed to or passed, never read.
    [NativeCppClass]
    internal struct WideCharAllocator
    {
    }

    /// <summary>
    /// Each of these fieldless types takes one byte. Because they are distinct types, pointers to
    /// them do not convert into each other without a cast.
    /// </summary>
    [NativeCppClass]
    internal struct CharAllocator
    {
    }

    [NativeCppClass]
    internal struct ObjectAllocator
    {
    }

    [NativeCppClass]
    internal struct ObjectHolder
    {
    }

    [NativeCppClass]
    internal struct OtValue
    {
    }

    [NativeCppClass]
    internal struct OuValue
    {
    }

    [NativeCppClass]
    internal struct OvValue
    {
        /// <summary>
        /// OvValue._Bxty and OyValue._Bxty are separate empty types despite sharing the short name.
        /// </summary>
        [NativeCppClass]
        internal struct _Bxty
        {
        }
    }

    [NativeCppClass]
    internal struct OyValue
    {
        [NativeCppClass]
        internal struct _Bxty
        {
        }
    }

    [NativeCppClass]
    internal struct _Container_base0
    {
    }

    [NativeCppClass]
    internal struct _Exact_args_t
    {
    }

    [NativeCppClass]
    internal struct _Fake_allocator
    {
    }

    [NativeCppClass]
    internal struct _Fake_proxy_ptr_impl
    {
    }

    [NativeCppClass]
    internal struct _Iterator_base0
    {
    }

    [NativeCppClass]
    internal struct _One_then_variadic_args_t
    {
    }

    [NativeCppClass]
    internal struct _Zero_then_variadic_args_t
    {
    }

    [NativeCppClass]
    internal struct na
    {
    }

    [NativeCppClass]
    internal struct nc
    {
    }

    [NativeCppClass]
    internal struct ta
    {
    }

    [NativeCppClass]
    internal struct vg
    {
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
    internal struct path
    {
        /// <summary>
        /// Size = 48 reserves six words, and only this first one is named.
        /// </summary>
        private long _data;

        /// <summary>
        /// Only _This is tested, so a null _Right goes to CopyConstructPath whenever the
        /// destination is non-null. For example, CopyFrom(a, b) with a non-null calls the routine
        /// with a and b in that order.
        /// </summary>
        [SpecialName]
        public unsafe static void CopyFrom(path* _This, path* _Right)
        {
            if (_This != null)
            {
                Module1.CopyConstructPath(_This, _Right);
            }
        }

        /// <summary>
        /// There is no null test, so whether a null or never-filled path may be destroyed rests on
        /// DestroyPath.
        /// </summary>
        [SpecialName]
        public unsafe static void Destroy(path* _This)
        {
            Module1.DestroyPath(_This);
        }
    }
}

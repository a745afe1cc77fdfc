/*
 * Declares fixed-size managed layouts that stand for native values, so unsafe code can hold them
 * by value and pass pointers to them. Only mzComVariantC, scriptStringC and the handle wrappers
 * carry methods. Each of those methods takes the instance as an explicit pointer and forwards it
 * unchanged to a Module1 routine, with CopyFrom doing so only when the destination is non-null.
 * Every other type has one private field or none, and no managed member here reads any field.
 * Where StructLayout is given a Size, that Size alone fixes the byte count. No state is shared
 * between types; all state lives in the memory the pointers address.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// An eight-byte native value that is cleared in place.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct mzComVariantC
{
    /// <summary>
    /// No member reads this word, and Size = 8 keeps the struct at exactly one long, so a pointer
    /// to it advances eight bytes per step.
    /// </summary>
    private long _value;

    /// <summary>
    /// The method is static, so the instance arrives as _This. No null test is made, so any
    /// address, null included, goes straight to ClearComVariant.
    /// </summary>
    [SpecialName]
    public unsafe static void ClearVariant(mzComVariantC* _This)
    {
        Module1.ClearComVariant(_This);
    }
}

/// <summary>
/// An eight-byte native string handle. The copy is skipped for a null destination, and Destroy
/// always forwards the address as given.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct scriptStringC
{
    private long _value;

    /// <summary>
    /// _This is the destination and _Right the source, in the same order CopyConstructScriptString
    /// receives them. Only the destination is tested, so a null _Right is still passed on. For
    /// example, CopyFrom(p, null) with a non-null p calls the routine, while CopyFrom(null, q)
    /// returns at once.
    /// </summary>
    [SpecialName]
    public unsafe static void CopyFrom(scriptStringC* _This, scriptStringC* _Right)
    {
        if (_This != null)
        {
            Module1.CopyConstructScriptString(_This, _Right);
        }
    }

    /// <summary>
    /// Nothing here records whether the value was ever filled, so whether destroying an unfilled or
    /// null slot is allowed rests entirely on DestroyScriptString.
    /// </summary>
    [SpecialName]
    public unsafe static void Destroy(scriptStringC* _This)
    {
        Module1.DestroyScriptString(_This);
    }
}

/// <summary>
/// Each of these eight-byte wrappers holds one handle and releases it through its own Module1
/// routine. The wrappers differ only in which routine they call, so the matching release must be
/// kept with each type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ObjectHandle
{
    /// <summary>
    /// ReleaseHandle passes the struct's address rather than this value, so no managed code here
    /// ever reads the handle.
    /// </summary>
    private long _handle;

    /// <summary>
    /// There is no null test here or in any of the other ReleaseHandle methods; each passes its
    /// pointer on exactly as received.
    /// </summary>
    [SpecialName]
    public unsafe static void ReleaseHandle(ObjectHandle* _This)
    {
        Module1.FreeObjectHandle(_This);
    }
}

/// <summary>
/// This has the same single-word layout as ObjectHandle. Keeping them as separate types means a
/// pointer to one cannot be released through another's method without an explicit cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct AssemblyHandle
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(AssemblyHandle* _This)
    {
        Module1.FreeAssemblyHandle(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TypeHandle
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(TypeHandle* _This)
    {
        Module1.FreeTypeHandle(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PropertyInfoHandle
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(PropertyInfoHandle* _This)
    {
        Module1.FreePropertyInfoHandle(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct FieldInfoHandle
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(FieldInfoHandle* _This)
    {
        Module1.FreeFieldInfoHandle(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ParameterInfoHandle
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(ParameterInfoHandle* _This)
    {
        Module1.FreeParameterInfoHandle(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct MethodBaseHandle
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(MethodBaseHandle* _This)
    {
        Module1.FreeMethodBaseHandle(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct MethodInfoHandle
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(MethodInfoHandle* _This)
    {
        Module1.FreeMethodInfoHandle(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct InvokeBinderHandle
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(InvokeBinderHandle* _This)
    {
        Module1.FreeInvokeBinderHandle(_This);
    }
}

// Eight-byte slots whose first word holds a GC handle as an integer, or 0 for none.
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct adm
{
    private long _handle;
}

/// <summary>
/// This slot and the ones after it have no methods, so nothing in these types frees or copies what
/// they hold beyond the raw eight bytes that a struct copy duplicates.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ParameterModifierHandle
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EnumeratorHandle
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct aed
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct aee
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct MemberTypesHandle
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ObjectArrayHandle
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct AdyValue
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EnumerableHandle
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct StringHandle
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ParameterInfoArrayHandle
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TypeArrayHandle
{
    private long _handle;
}

/// <summary>
/// The cli_ slots share one layout with AssemblySlot and TypeSlot but remain distinct types, which
/// keeps their pointers from converting into each other implicitly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct cli_system_type
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct cli_system_reflection_assembly
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct cli_system_reflection_methodbase
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct cli_system_reflection_methodinfo
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct AssemblySlot
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TypeSlot
{
    private long _handle;
}

// Eight-byte slots that hold one native pointer.
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CharBufferHolder
{
    /// <summary>
    /// The field is declared as long rather than as a pointer type, so the slot stays eight bytes
    /// whatever the process bitness.
    /// </summary>
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UoValue
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UtPointer
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UuValue
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UwValue
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct VaValue
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct VbValue
{
    private long _pointer;
}

/// <summary>
/// Copying this struct copies only the eight-byte address it holds, never the data at that address.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct RuntimeObjectVectorPtr
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct FuncParameterVectorPtr
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct FunctionEntryVectorPtr
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ClassEntryVectorPtr
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BreakPointVectorPtr
{
    private long _pointer;
}

// Vectors: word 0 the first element, word 1 one past the last element, word 2 one past the end
// of the block. FuncParameterAllocator is also used as its own vector's allocator.
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct BreakPointVector
{
    /// <summary>
    /// Only the first of the three words reserved by Size = 24 is named. The other two have no
    /// field and can be reached only through pointer offsets 8 and 16.
    /// </summary>
    private long _first;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ClassEntryVector
{
    private long _first;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct FunctionEntryVector
{
    private long _first;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct FuncParameterAllocator
{
    /// <summary>
    /// Despite its name, it has the same 24-byte layout, with one named word, as the vector structs
    /// beside it.
    /// </summary>
    private long _first;
}

// Tags and stateless allocators: only pointed to or passed, never read.
[NativeCppClass]
internal struct BreakPointAllocator
{
}

/// <summary>
/// An empty C# struct still takes one byte, so pointers to these types can be formed and passed
/// even though they carry no data.
/// </summary>
[NativeCppClass]
internal struct ClassEntryAllocator
{
}

[NativeCppClass]
internal struct FunctionEntryAllocator
{
}

[NativeCppClass]
internal struct RuntimeObjectAllocator
{
}

[NativeCppClass]
internal struct QStringAllocator
{
}

[NativeCppClass]
internal struct StringAllocator
{
}

[NativeCppClass]
internal struct ScriptAllocatorBase
{
}

[NativeCppClass]
internal struct GmValue
{
}

[NativeCppClass]
internal struct PString
{
}

[NativeCppClass]
internal struct RqValue
{
}

[NativeCppClass]
internal struct RuValue
{
}

[NativeCppClass]
internal struct RwValue
{
}

[NativeCppClass]
internal struct RxValue
{
}

[NativeCppClass]
internal struct ScValue
{
}

[NativeCppClass]
internal struct scriptTypeIdT
{
}

[NativeCppClass]
internal struct scriptVMC
{
}

[NativeCppClass]
internal struct netScriptHeapTrackC
{
}

[NativeCppClass]
internal struct p_global_terminate
{
}

// Script elements; each holds a GC handle in its first word.
[NativeCppClass]
internal struct scriptDebugC
{
    /// <summary>
    /// scriptDebugC itself is empty and only scopes this name. Size = 16 leaves eight bytes after
    /// the handle with no field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct debugBreakPointS
    {
        private long _handle;
    }
}

/// <summary>
/// Only the first eight of these twelve bytes are named; the last four can be reached only by byte
/// offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct scriptContainerClassListEntryS
{
    private long _handle;
}

/// <summary>
/// Eight of the twenty bytes are named; the remaining twelve have no field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct scriptContainerFunctionListEntryS
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct scriptTypeInfoFuncParameterDescS
{
    private long _handle;
}

/// <summary>
/// Eight of the twenty-four bytes are named; the other sixteen have no field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct scriptObjectDocumentationS
{
    private long _handle;
}

namespace q.__l7
{
    /// <summary>
    /// Each namespace here holds one fieldless type, and none of these types carries data or
    /// methods.
    /// </summary>
    [NativeCppClass]
    internal struct aho
    {
    }
}

namespace q.__l10
{
    [NativeCppClass]
    internal struct ahp
    {
    }
}

namespace q.__l13
{
    [NativeCppClass]
    internal struct ahq
    {
    }
}

namespace q.__l16
{
    [NativeCppClass]
    internal struct ahr
    {
    }
}

namespace q.__l19
{
    [NativeCppClass]
    internal struct ahs
    {
    }
}

namespace q.__l22
{
    [NativeCppClass]
    internal struct aht
    {
    }
}

namespace c
{
    /// <summary>
    /// The name __clr_placement_new_t is declared in namespaces c, f and g. These are three
    /// separate empty types, not one shared type.
    /// </summary>
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
    }
}

namespace f
{
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
    }
}

namespace g
{
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
    }
}

namespace zalrorio
{
    /// <summary>
    /// The struct has no fields, so despite its name it holds no reference; only its address can be
    /// passed around.
    /// </summary>
    [NativeCppClass]
    internal struct ScriptObjectRef
    {
    }
}

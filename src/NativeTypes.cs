using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// An eight-byte native value that is cleared in place.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct mzComVariantC
{
    private long _value;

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

    [SpecialName]
    public unsafe static void CopyFrom(scriptStringC* _This, scriptStringC* _Right)
    {
        if (_This != null)
        {
            Module1.CopyConstructScriptString(_This, _Right);
        }
    }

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
internal struct GcHandleGt
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(GcHandleGt* _This)
    {
        Module1.FreeGcHandleGt(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GcHandleGv
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseArray(GcHandleGv* _This)
    {
        Module1.FreeGcHandleGv(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GcHandleGx
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseString(GcHandleGx* _This)
    {
        Module1.FreeGcHandleGx(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GcHandleGz
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseResource(GcHandleGz* _This)
    {
        Module1.FreeGcHandleGz(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GcHandleHb
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseHandle(GcHandleHb* _This)
    {
        Module1.FreeGcHandleHb(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GcHandleHd
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseTable(GcHandleHd* _This)
    {
        Module1.FreeGcHandleHd(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GcHandleHf
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseStream(GcHandleHf* _This)
    {
        Module1.FreeGcHandleHf(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GcHandleHh
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseThread(GcHandleHh* _This)
    {
        Module1.FreeGcHandleHh(_This);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GcHandleHj
{
    private long _handle;

    [SpecialName]
    public unsafe static void ReleaseProcess(GcHandleHj* _This)
    {
        Module1.FreeGcHandleHj(_This);
    }
}

// Eight-byte slots whose first word holds a GC handle as an integer, or 0 for none.
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct adm
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct aea
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct aec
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
internal struct aeh
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct AdvItem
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
internal struct ObjectRef
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ParameterInfoHandle
{
    private long _handle;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TypeHandle
{
    private long _handle;
}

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
internal struct NjHolder
{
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

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct VpValue
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct VsValue
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct VtValue
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct VuValue
{
    private long _pointer;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct VvValue
{
    private long _pointer;
}

// Vectors: word 0 the first element, word 1 one past the last element, word 2 one past the end
// of the block. FuncParameterAllocator is also used as its own vector's allocator.
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct HwContainer
{
    private long _first;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct IoContainer
{
    private long _first;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct GoContainer
{
    private long _first;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct FuncParameterAllocator
{
    private long _first;
}

// Tags and stateless allocators: only pointed to or passed, never read.
[NativeCppClass]
internal struct PfAllocator
{
}

[NativeCppClass]
internal struct PnAllocator
{
}

[NativeCppClass]
internal struct PtAllocator
{
}

[NativeCppClass]
internal struct QhAllocator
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
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct debugBreakPointS
    {
        private long _handle;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct scriptContainerClassListEntryS
{
    private long _handle;
}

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

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct scriptObjectDocumentationS
{
    private long _handle;
}

namespace q.__l7
{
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
    [NativeCppClass]
    internal struct ScriptObjectRef
    {
    }
}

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
        Module1.dxy(_This);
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
            Module1.dyu(_This, _Right);
        }
    }

    [SpecialName]
    public unsafe static void Destroy(scriptStringC* _This)
    {
        Module1.dyv(_This);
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

/*
 * Mirrors an eight-byte native string object whose copy and destroy operations are forwarded to
 * Module1.
 */
#pragma warning disable CA1806, CA1810, CA1822, CA1823, CA1847, IDE0044, IDE0051, IDE1006
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct QString
{
    // Nested Types
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct Data
    {
        // Fields
        private unsafe long __self;
    }

    // Fields
    private unsafe long __self;

    // Methods
    [SpecialName]
    public unsafe static void CopyFrom(QString* _This, QString* _Right)
    {
        // The copy is skipped when the destination is null. Destroy passes its pointer on without
        // that check.
        if (_This != null)
        {
            Module1.CopyConstructQString(_This, _Right);
        }
    }

    [SpecialName]
    public unsafe static void Destroy(QString* _This)
    {
        Module1.DestroyQString(_This);
    }
}

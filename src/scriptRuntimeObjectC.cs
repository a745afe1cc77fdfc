/*
 * Mirrors a 32-byte native runtime object whose copy and release operations are forwarded to
 * Module1. CopyFrom skips a null destination, and Release passes its pointer on without that
 * check.
 */
#region Using directives

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#endregion

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
public struct scriptRuntimeObjectC
{
	/// <summary>
	/// Only eight bytes are declared here. The StructLayout size of 32 reserves the rest of the
	/// native object.
	/// </summary>
	private long _data;

	[SpecialName]
	public unsafe static void CopyFrom(scriptRuntimeObjectC* _This, scriptRuntimeObjectC* _Right)
	{
		if (_This != null)
		{
			Module1.CopyConstructRuntimeObject(_This, _Right);
		}
	}

	[SpecialName]
	public unsafe static void Release(scriptRuntimeObjectC* _This)
	{
		Module1.ReleaseRuntimeObject(_This);
	}
}

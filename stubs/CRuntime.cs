// Stand-in for the C and C++ runtime and Win32 routines the module called: operator new and
// delete, the 32-byte-aligned allocation of large blocks, new[] and delete[], memmove, the
// array destructor helper, and EncodePointer.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static void* @new(ulong size)
    {
        return NativeMemory.Alloc((nuint)size);
    }

    internal static void* AllocateAligned(ulong size)
    {
        return NativeMemory.AlignedAlloc((nuint)size, 32);
    }

    internal static void delete(void* block)
    {
        NativeMemory.Free(block);
    }

    internal static void delete(void* block, ulong size)
    {
        NativeMemory.Free(block);
    }

    internal static sbyte* NewArray(ulong size)
    {
        return (sbyte*)NativeMemory.Alloc((nuint)size);
    }

    internal static void DeleteArray(void* block)
    {
        NativeMemory.Free(block);
    }

    /// <summary>
    /// Frees a block of the given byte size along the path AllocRawBytes took for it.
    /// </summary>
    internal static void FreeBlock(void* block, ulong bytes)
    {
        if (bytes >= 4096)
        {
            NativeMemory.AlignedFree(block);
        }
        else if (bytes != 0)
        {
            delete(block);
        }
    }

    internal static void memmove(void* destination, void* source, ulong count)
    {
        Buffer.MemoryCopy(source, destination, count, count);
    }

    internal static void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
    {
        while (count != 0)
        {
            count = count - 1;
            destructor((byte*)ptr + count * size);
        }
    }

    /// <summary>
    /// Nothing here decodes, so the pointer is returned as it is.
    /// </summary>
    internal static void* EncodePointer(void* pointer)
    {
        return pointer;
    }
}

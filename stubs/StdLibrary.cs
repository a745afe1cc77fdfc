// Stand-in for the C++ standard library the module was built against: its length and
// allocation-size errors, vector reserve and release, the wide string's free and copy, the
// vectors of GC handles, allocator and pair construction, and the handle-holding values
// (exception_ptr, the filesystem path, the value wrapper).
using System;

internal unsafe partial class Module1
{
    internal static void ThrowBadArrayNewLength()
    {
        // Throws OverflowException, where the C++ runtime throws std::bad_array_new_length.
        throw new OverflowException("bad array new length");
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException carrying the vector's message, where the C++ library's
    /// vector throws std::length_error.
    /// </summary>
    internal static void ThrowBreakPointsTooLong()
    {
        throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
    }

    internal static void ThrowClassEntriesTooLong()
    {
        throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
    }

    internal static void ThrowFunctionEntriesTooLong()
    {
        throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
    }

    internal static void ThrowFuncParametersTooLong()
    {
        throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
    }

    internal static void ThrowRuntimeObjectsTooLong()
    {
        throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
    }

    /// <summary>
    /// Grows a vector to the capacity when it holds less: the live elements move byte for byte
    /// into a block from allocate, and the old block is freed along its own path.
    /// </summary>
    private static void ReserveVector<A, T>(A* vector, ulong capacity, delegate*<A*, ulong*, T*> allocate)
        where A : unmanaged
        where T : unmanaged
    {
        long* words = (long*)vector;
        // No maximum size is checked before growing. The standard vector's reserve raises its
        // length error when the requested capacity passes max_size.
        if (capacity <= (ulong)(words[2] - words[0]) / (ulong)sizeof(T))
        {
            return;
        }
        T* block = allocate(vector, &capacity);
        long bytes = words[1] - words[0];
        memmove(block, (void*)words[0], (ulong)bytes);
        FreeBlock((void*)words[0], (ulong)(words[2] - words[0]));
        words[0] = (long)block;
        words[1] = (long)block + bytes;
        words[2] = (long)(block + capacity);
    }

    /// <summary>
    /// Destroys each live element, frees the block and sets the three words to 0.
    /// </summary>
    private static void ReleaseVector<A, T>(A* vector, delegate*<A*, T*, void> destroy)
        where A : unmanaged
        where T : unmanaged
    {
        long* words = (long*)vector;
        for (T* element = (T*)words[0]; element != (T*)words[1]; element++)
        {
            destroy(vector, element);
        }
        FreeBlock((void*)words[0], (ulong)(words[2] - words[0]));
        words[0] = 0;
        words[1] = 0;
        words[2] = 0;
    }

    internal static void ReallocateBreakPoints(BreakPointVector* self, ulong _Newcapacity)
    {
        ReserveVector<BreakPointAllocator, scriptDebugC.debugBreakPointS>(CastBreakPointVectorToAllocator(self), _Newcapacity, &AllocBreakPoints);
    }

    internal static void ReallocateClassEntries(ClassEntryVector* self, ulong _Newcapacity)
    {
        ReserveVector<ClassEntryAllocator, scriptContainerClassListEntryS>(CastClassEntryVectorToAllocator(self), _Newcapacity, &AllocClassEntries);
    }

    internal static void ReallocateFunctionEntries(FunctionEntryVector* self, ulong _Newcapacity)
    {
        ReserveVector<FunctionEntryAllocator, scriptContainerFunctionListEntryS>(CastFunctionEntryVectorToAllocator(self), _Newcapacity, &AllocFunctionEntries);
    }

    internal static void ReallocateFuncParameters(FuncParameterAllocator* self, ulong _Newcapacity)
    {
        ReserveVector<FuncParameterAllocator, scriptTypeInfoFuncParameterDescS>(self, _Newcapacity, &AllocParamDescs);
    }

    internal static void ReallocateRuntimeObjects(std.RuntimeObjectVector* self, ulong _Newcapacity)
    {
        ReserveVector<RuntimeObjectAllocator, scriptRuntimeObjectC>(CastRuntimeObjectVectorToAllocator(self), _Newcapacity, &AllocRuntimeObjects);
    }

    internal static void FreeBreakPointVector(ulong vector)
    {
        ReleaseVector<BreakPointAllocator, scriptDebugC.debugBreakPointS>(CastBreakPointVectorToAllocator((BreakPointVector*)vector), &DestroyBreakPoint);
        delete((void*)vector);
    }

    internal static void FreeClassEntryVector(ClassEntryVector* self)
    {
        ReleaseVector<ClassEntryAllocator, scriptContainerClassListEntryS>(CastClassEntryVectorToAllocator(self), &DestroyClassEntry);
    }

    internal static void FreeClassEntryVector(ulong vector)
    {
        FreeClassEntryVector((ClassEntryVector*)vector);
        delete((void*)vector);
    }

    internal static void FreeFunctionEntryVector(FunctionEntryVector* self)
    {
        ReleaseVector<FunctionEntryAllocator, scriptContainerFunctionListEntryS>(CastFunctionEntryVectorToAllocator(self), &DestroyFunctionEntry);
    }

    internal static void FreeFunctionEntryVector(ulong vector)
    {
        FreeFunctionEntryVector((FunctionEntryVector*)vector);
        delete((void*)vector);
    }

    internal static void FreeFuncParameterVector(FuncParameterAllocator* self)
    {
        ReleaseVector<FuncParameterAllocator, scriptTypeInfoFuncParameterDescS>(self, &DestroyParamDesc);
    }

    internal static void FreeFuncParameterVector(ulong vector)
    {
        FreeFuncParameterVector((FuncParameterAllocator*)vector);
        delete((void*)vector);
    }

    internal static void FreeRuntimeObjectVector(ulong vector)
    {
        ReleaseVector<RuntimeObjectAllocator, scriptRuntimeObjectC>(CastRuntimeObjectVectorToAllocator((std.RuntimeObjectVector*)vector), &DestroyRuntimeObject);
        delete((void*)vector);
    }

    /// <summary>
    /// Frees the wide string's buffer, which holds capacity + 1 chars, and empties the string.
    /// </summary>
    internal static void FreeWideString(std.wstring* self)
    {
        // Always frees the first word as a heap buffer. MSVC's wstring keeps strings of up to
        // seven chars inside the object, with no heap block.
        long* words = (long*)self;
        FreeBlock((void*)words[0], (ulong)(words[2] + 1) * 2);
        words[0] = 0;
        words[1] = 0;
        words[2] = 0;
    }

    internal static void CopyConstructWideString(std.wstring* e, std.wstring* r)
    {
        long* words = (long*)e;
        ulong length = (ulong)((long*)r)[1];
        ushort* buffer = AllocUshortBufferGrow(CastWideStringToAllocator(e), &length);
        CopyChars(buffer, (ushort*)((long*)r)[0], length);
        buffer[length] = 0;
        words[0] = (long)buffer;
        words[1] = (long)length;
        words[2] = (long)length;
    }

    private static long* AllocHandleSlots(long* vector, ulong* count)
    {
        return (long*)AllocRawBytes(*count * 8);
    }

    private static void DestroyHandleSlot(long* vector, long* slot)
    {
        DestroyHandleWord(slot);
    }

    /// <summary>
    /// Makes room for one more handle at the end of a vector, doubling a full block.
    /// </summary>
    private static long* AppendHandleSlot(long* words)
    {
        if (words[1] == words[2])
        {
            ulong count = (ulong)(words[1] - words[0]) / 8;
            // Doubles a full block and gives an empty vector one slot. MSVC's vector grows by half
            // its current capacity instead.
            ReserveVector<long, long>(words, count == 0 ? 1 : count * 2, &AllocHandleSlots);
        }
        words[1] = words[1] + 8;
        return (long*)words[1] - 1;
    }

    internal static void EmplaceBack(std.StringHandleVector* self, StringHandle* _Val)
    {
        CopyHandleValue(AppendHandleSlot((long*)self), _Val, 8);
    }

    internal static void EmplaceBack(std.TypeHandleVector* self, TypeHandle* _Val)
    {
        CopyTypeHandle((TypeHandle*)AppendHandleSlot((long*)self), _Val);
    }

    internal static void FreeHandleVector(std.StringHandleVector* self)
    {
        ReleaseVector<long, long>((long*)self, &DestroyHandleSlot);
    }

    internal static void FreeHandleVector(std.im* self)
    {
        ReleaseVector<long, long>((long*)self, &DestroyHandleSlot);
    }

    internal static void ConstructAllocator(StringAllocator* self)
    {
    }

    internal static void ConstructAllocator(QStringAllocator* self)
    {
    }

    internal static void ConstructEmptyVector(std.StringVectorValue* self)
    {
        ((long*)self)[0] = 0;
        ((long*)self)[1] = 0;
        ((long*)self)[2] = 0;
    }

    internal static void ConstructEmptyVector(std.QStringVectorValue* self)
    {
        ((long*)self)[0] = 0;
        ((long*)self)[1] = 0;
        ((long*)self)[2] = 0;
    }

    internal static void ConstructPair(std.aez* self, std.PointerSlot* first, std.StringVectorValue* second)
    {
        ((long*)self)[0] = *(long*)first;
        ((long*)self)[1] = *(long*)second;
    }

    internal static void ConstructPair(std.afc* self, std.AexSlot* first, std.QStringVectorValue* second)
    {
        ((long*)self)[0] = *(long*)first;
        ((long*)self)[1] = *(long*)second;
    }

    internal static void DestroyHandle(std.aen* self)
    {
        DestroyHandleWord(self);
    }

    internal static void DestroyHandle(std.aeq* self)
    {
        DestroyHandleWord(self);
    }

    internal static void __ExceptionPtrDestroy(void* self)
    {
        DestroyHandleWord(self);
    }

    internal static void DestroyPath(std.filesystem.path* self)
    {
        DestroyHandleWord(self);
    }

    internal static void CopyConstructPath(std.filesystem.path* self, std.filesystem.path* other)
    {
        CopyHandleValue(self, other, 48);
    }

    internal static void CopyConstructNativeValue(std.NativeValueWrapper* self, std.NativeValueWrapper* other)
    {
        CopyHandleValue(self, other, 8);
    }
}

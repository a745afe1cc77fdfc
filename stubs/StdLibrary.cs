// Stand-in for the C++ standard library the module was built against: its length and
// allocation-size errors, vector reserve and release, the wide string's free and copy, the
// vectors of GC handles, allocator and pair construction, and the handle-holding values
// (exception_ptr, the filesystem path, the value wrapper).
using System;

internal unsafe partial class Module1
{
    internal static void crc()
    {
        throw new OverflowException("bad array new length");
    }

    internal static void cxn()
    {
        throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
    }

    internal static void cxq()
    {
        throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
    }

    internal static void cxt()
    {
        throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
    }

    internal static void cxw()
    {
        throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
    }

    internal static void cxz()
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

    internal static void cxo(HwContainer* self, ulong _Newcapacity)
    {
        ReserveVector<PfAllocator, scriptDebugC.debugBreakPointS>(CastHwToPf(self), _Newcapacity, &AllocBreakPoints);
    }

    internal static void cxr(IoContainer* self, ulong _Newcapacity)
    {
        ReserveVector<PnAllocator, scriptContainerClassListEntryS>(CastIoToPn(self), _Newcapacity, &AllocClassEntries);
    }

    internal static void cxu(GoContainer* self, ulong _Newcapacity)
    {
        ReserveVector<PtAllocator, scriptContainerFunctionListEntryS>(CastGoToPt(self), _Newcapacity, &AllocFunctionEntries);
    }

    internal static void cxx(FuncParameterAllocator* self, ulong _Newcapacity)
    {
        ReserveVector<FuncParameterAllocator, scriptTypeInfoFuncParameterDescS>(self, _Newcapacity, &AllocParamDescs);
    }

    internal static void cya(std.JkContainer* self, ulong _Newcapacity)
    {
        ReserveVector<QhAllocator, scriptRuntimeObjectC>(CastJkToQh(self), _Newcapacity, &AllocRuntimeObjects);
    }

    internal static void ctg(ulong vector)
    {
        ReleaseVector<PfAllocator, scriptDebugC.debugBreakPointS>(CastHwToPf((HwContainer*)vector), &DestroyBreakPoint);
        dyd((void*)vector);
    }

    internal static void ctj(IoContainer* self)
    {
        ReleaseVector<PnAllocator, scriptContainerClassListEntryS>(CastIoToPn(self), &DestroyClassEntry);
    }

    internal static void ctj(ulong vector)
    {
        ctj((IoContainer*)vector);
        dyd((void*)vector);
    }

    internal static void ctm(GoContainer* self)
    {
        ReleaseVector<PtAllocator, scriptContainerFunctionListEntryS>(CastGoToPt(self), &DestroyFunctionEntry);
    }

    internal static void ctm(ulong vector)
    {
        ctm((GoContainer*)vector);
        dyd((void*)vector);
    }

    internal static void ctp(FuncParameterAllocator* self)
    {
        ReleaseVector<FuncParameterAllocator, scriptTypeInfoFuncParameterDescS>(self, &DestroyParamDesc);
    }

    internal static void ctp(ulong vector)
    {
        ctp((FuncParameterAllocator*)vector);
        dyd((void*)vector);
    }

    internal static void cts(ulong vector)
    {
        ReleaseVector<QhAllocator, scriptRuntimeObjectC>(CastJkToQh((std.JkContainer*)vector), &DestroyRuntimeObject);
        dyd((void*)vector);
    }

    /// <summary>
    /// Frees the wide string's buffer, which holds capacity + 1 chars, and empties the string.
    /// </summary>
    internal static void ctv(std.EfIterator* self)
    {
        long* words = (long*)self;
        FreeBlock((void*)words[0], (ulong)(words[2] + 1) * 2);
        words[0] = 0;
        words[1] = 0;
        words[2] = 0;
    }

    internal static void ctw(std.EfIterator* e, std.EfIterator* r)
    {
        long* words = (long*)e;
        ulong length = (ulong)((long*)r)[1];
        ushort* buffer = AllocUshortBufferGrow(CastEfToNd(e), &length);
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
            ReserveVector<long, long>(words, count == 0 ? 1 : count * 2, &AllocHandleSlots);
        }
        words[1] = words[1] + 8;
        return (long*)words[1] - 1;
    }

    internal static void dhp(std.AerAllocatorBase* self, ObjectRef* _Val)
    {
        CopyHandleValue(AppendHandleSlot((long*)self), _Val, 8);
    }

    internal static void dhn(std.GxAllocatorBase* self, GcHandleGx* _Val)
    {
        CopyGcHandleGx((GcHandleGx*)AppendHandleSlot((long*)self), _Val);
    }

    internal static void dgt(std.AerAllocatorBase* self)
    {
        ReleaseVector<long, long>((long*)self, &DestroyHandleSlot);
    }

    internal static void dgv(std.im* self)
    {
        ReleaseVector<long, long>((long*)self, &DestroyHandleSlot);
    }

    internal static void ebs(StringAllocator* self)
    {
    }

    internal static void ebu(QStringAllocator* self)
    {
    }

    internal static void ebr(std.AewHandle* self)
    {
        ((long*)self)[0] = 0;
        ((long*)self)[1] = 0;
        ((long*)self)[2] = 0;
    }

    internal static void ebt(std.AeyHandle* self)
    {
        ((long*)self)[0] = 0;
        ((long*)self)[1] = 0;
        ((long*)self)[2] = 0;
    }

    internal static void ebc(std.aez* self, std.PointerSlot* first, std.AewHandle* second)
    {
        ((long*)self)[0] = *(long*)first;
        ((long*)self)[1] = *(long*)second;
    }

    internal static void ebd(std.afc* self, std.AexSlot* first, std.AeyHandle* second)
    {
        ((long*)self)[0] = *(long*)first;
        ((long*)self)[1] = *(long*)second;
    }

    internal static void eap(std.aen* self)
    {
        DestroyHandleWord(self);
    }

    internal static void eav(std.aeq* self)
    {
        DestroyHandleWord(self);
    }

    internal static void __ExceptionPtrDestroy(void* self)
    {
        DestroyHandleWord(self);
    }

    internal static void dxc(std.filesystem.PathBuffer* self)
    {
        DestroyHandleWord(self);
    }

    internal static void dxd(std.filesystem.PathBuffer* self, std.filesystem.PathBuffer* other)
    {
        CopyHandleValue(self, other, 48);
    }

    internal static void dmr(std.NativeValueWrapper* self, std.NativeValueWrapper* other)
    {
        CopyHandleValue(self, other, 8);
    }
}

/*
 * Provides low-level memory and lifetime helpers for a set of pointer-based containers and handle
 * wrappers, plus a reflection-based type lookup. The byte-buffer allocators shown share one size
 * rule: requests of 4096 bytes or more go to AllocateAligned, smaller non-zero requests go to
 * @new, and zero yields null. Each Reserve method checks a per-element-type capacity limit that
 * the matching MaxCount methods also report, then hands the request to a reallocation routine.
 * Handle wrappers store a GCHandle as a raw 64-bit word: copy methods allocate a fresh handle to
 * the same target, and free methods release the handle and zero the word. Many of the remaining
 * members return a pointer unchanged or reinterpret it as another pointer type at the same
 * address.
 */
using std;

internal partial class Module1 {
    /// <summary>
    /// Returns _Where unchanged and allocates nothing. The size and the tag are ignored, so the
    /// caller's memory at _Where is used as it is. This overload is selected by the g tag type, and
    /// the overload further down takes the f tag type.
    /// </summary>
    internal static unsafe void* PlaceNewTagged(ulong size, void* _Where, g.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Placement delete for the g tag. It does nothing, which matches PlaceNewTagged, since that
    /// method allocated nothing that would need releasing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, g.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Same as PlaceNewTagged without a tag. It hands back the caller-supplied address and ignores
    /// _Size.
    /// </summary>
    internal static unsafe void* PlaceNew(ulong _Size, void* _Where) {
        return _Where;
    }

    /// <summary>
    /// Forwards directly to __ExceptionPtrDestroy, and this wrapper adds no checks of its own.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self) {
        __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Returns 9223372036854775807, which is the same value that MaxSizeNarrowString and
    /// MaxSizeWideCharAllocator report.
    /// </summary>
    internal static long MaxLongValue() {
        return long.MaxValue;
    }

    internal static ulong MaxULongValue() {
        return ulong.MaxValue;
    }

    internal static unsafe void* AllocateBytes(ulong _Bytes) {
        return @new(_Bytes);
    }

    /// <summary>
    /// DisposeContainerBase, SwapContainerBase and AdoptContainerAllocator all have empty bodies,
    /// so calling them leaves both objects and the allocator untouched.
    /// </summary>
    internal static unsafe void DisposeContainerBase(std._Container_base0* self) {
    }

    internal static unsafe void SwapContainerBase(std._Container_base0* self, std._Container_base0* other) {
    }

    internal static unsafe void AdoptContainerAllocator(std._Container_base0* self, std._Fake_allocator* allocator) {
    }

    /// <summary>
    /// Copies exactly the first 8 bytes of _Right into self and returns self so calls can be
    /// chained. Anything after the first word of self keeps its previous contents.
    /// </summary>
    internal static unsafe std._Iterator_base12* CopyIteratorBase(std._Iterator_base12* self, std._Iterator_base12* _Right) {
        *((long*)self) = (*((long*)_Right));
        return self;
    }

    /// <summary>
    /// Returns self without writing to it, and neither the allocator nor the container is read.
    /// </summary>
    internal static unsafe std._Fake_proxy_ptr_impl* InitFakeProxyPtr(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container) {
        return self;
    }

    internal static unsafe void ResetFakeProxyPtr(std._Fake_proxy_ptr_impl* self) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe EdPointer* AssignEdPointer(EdPointer* self, EdPointer* other) {
        return self;
    }

    /// <summary>
    /// Reads the stored word as the IntPtr form of a GCHandle, frees that handle, and then zeroes
    /// the word. Converting a zero IntPtr to a GCHandle throws InvalidOperationException. As a
    /// result, calling this on a wrapper that was already freed or never set throws instead of
    /// freeing anything.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
    internal static unsafe void FreeInvokeBinderHandle(InvokeBinderHandle* self) {
        nint handlePtr = new System.IntPtr(*((long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *((long*)self) = 0;
    }

    /// <summary>
    /// Produces an independent handle. The source handle is resolved to its Target, and a new
    /// GCHandle.Alloc is made for that same object, so freeing one wrapper later leaves the other
    /// usable. The new handle's IntPtr is written over self's word, and the previous value in self
    /// is not read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe InvokeBinderHandle* CopyInvokeBinderHandle(InvokeBinderHandle* self, InvokeBinderHandle* other) {
        nint otherPtr = new System.IntPtr(*((long*)other));
        System.IntPtr newPtr;
        // The source must hold a non-zero handle word. A zero word makes this conversion throw
        // InvalidOperationException before self is written.
        System.Runtime.InteropServices.GCHandle otherHandle = (System.Runtime.InteropServices.GCHandle)otherPtr;
        // GCHandle.Alloc(object) creates a Normal handle, which keeps the target object reachable
        // until the matching Free method runs on this wrapper.
        newPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target);
        *((long*)self) = (long)newPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Uses the same free-then-zero sequence as FreeInvokeBinderHandle, applied to a
    /// MethodInfoHandle word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
    internal static unsafe void FreeMethodInfoHandle(MethodInfoHandle* self) {
        nint handlePtr = new System.IntPtr(*((long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *((long*)self) = 0;
    }

    /// <summary>
    /// Allocates a second handle to the object behind other, so self and other must each be freed
    /// separately.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe MethodInfoHandle* CopyMethodInfoHandle(MethodInfoHandle* self, MethodInfoHandle* other) {
        nint otherPtr = new System.IntPtr(*((long*)other));
        System.IntPtr newPtr;
        System.Runtime.InteropServices.GCHandle otherHandle = (System.Runtime.InteropServices.GCHandle)otherPtr;
        newPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target);
        *((long*)self) = (long)newPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the MethodBaseHandle's GCHandle and clears the word to 0. A second call on the same
    /// wrapper throws during the conversion.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
    internal static unsafe void FreeMethodBaseHandle(MethodBaseHandle* self) {
        nint handlePtr = new System.IntPtr(*((long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *((long*)self) = 0;
    }

    /// <summary>
    /// Copies by re-allocating: both wrappers end up referring to the same target through different
    /// handles.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe MethodBaseHandle* CopyMethodBaseHandle(MethodBaseHandle* self, MethodBaseHandle* other) {
        nint otherPtr = new System.IntPtr(*((long*)other));
        System.IntPtr newPtr;
        System.Runtime.InteropServices.GCHandle otherHandle = (System.Runtime.InteropServices.GCHandle)otherPtr;
        newPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target);
        *((long*)self) = (long)newPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees and zeroes the ParameterInfoHandle, following the same rules as the other Free
    /// methods.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
    internal static unsafe void FreeParameterInfoHandle(ParameterInfoHandle* self) {
        nint handlePtr = new System.IntPtr(*((long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *((long*)self) = 0;
    }

    /// <summary>
    /// Creates a fresh GCHandle for the ParameterInfoHandle target and stores it in self, then
    /// returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ParameterInfoHandle* CopyParameterInfoHandle(ParameterInfoHandle* self, ParameterInfoHandle* other) {
        nint otherPtr = new System.IntPtr(*((long*)other));
        System.IntPtr newPtr;
        System.Runtime.InteropServices.GCHandle otherHandle = (System.Runtime.InteropServices.GCHandle)otherPtr;
        newPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target);
        *((long*)self) = (long)newPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees and zeroes the FieldInfoHandle word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
    internal static unsafe void FreeFieldInfoHandle(FieldInfoHandle* self) {
        nint handlePtr = new System.IntPtr(*((long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *((long*)self) = 0;
    }

    /// <summary>
    /// Creates a new handle to the FieldInfoHandle target, leaving other's own handle untouched.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe FieldInfoHandle* CopyFieldInfoHandle(FieldInfoHandle* self, FieldInfoHandle* other) {
        nint otherPtr = new System.IntPtr(*((long*)other));
        System.IntPtr newPtr;
        System.Runtime.InteropServices.GCHandle otherHandle = (System.Runtime.InteropServices.GCHandle)otherPtr;
        newPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target);
        *((long*)self) = (long)newPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees and zeroes the PropertyInfoHandle word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
    internal static unsafe void FreePropertyInfoHandle(PropertyInfoHandle* self) {
        nint handlePtr = new System.IntPtr(*((long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *((long*)self) = 0;
    }

    /// <summary>
    /// Duplicates the PropertyInfoHandle by allocating a new GCHandle to the same target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PropertyInfoHandle* CopyPropertyInfoHandle(PropertyInfoHandle* self, PropertyInfoHandle* other) {
        nint otherPtr = new System.IntPtr(*((long*)other));
        System.IntPtr newPtr;
        System.Runtime.InteropServices.GCHandle otherHandle = (System.Runtime.InteropServices.GCHandle)otherPtr;
        newPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target);
        *((long*)self) = (long)newPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees and zeroes the TypeHandle word, and throws if the word is already 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
    internal static unsafe void FreeTypeHandle(TypeHandle* self) {
        nint handlePtr = new System.IntPtr(*((long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *((long*)self) = 0;
    }

    /// <summary>
    /// Duplicates the TypeHandle by allocating a new GCHandle to the same target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe TypeHandle* CopyTypeHandle(TypeHandle* self, TypeHandle* other) {
        nint otherPtr = new System.IntPtr(*((long*)other));
        System.IntPtr newPtr;
        System.Runtime.InteropServices.GCHandle otherHandle = (System.Runtime.InteropServices.GCHandle)otherPtr;
        newPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target);
        *((long*)self) = (long)newPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees and zeroes the AssemblyHandle word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
    internal static unsafe void FreeAssemblyHandle(AssemblyHandle* self) {
        nint handlePtr = new System.IntPtr(*((long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *((long*)self) = 0;
    }

    /// <summary>
    /// Duplicates the AssemblyHandle by allocating a new GCHandle to the same target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssemblyHandle* CopyAssemblyHandle(AssemblyHandle* self, AssemblyHandle* other) {
        nint otherPtr = new System.IntPtr(*((long*)other));
        System.IntPtr newPtr;
        System.Runtime.InteropServices.GCHandle otherHandle = (System.Runtime.InteropServices.GCHandle)otherPtr;
        newPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target);
        *((long*)self) = (long)newPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees and zeroes the ObjectHandle word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
    internal static unsafe void FreeObjectHandle(ObjectHandle* self) {
        nint handlePtr = new System.IntPtr(*((long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *((long*)self) = 0;
    }

    /// <summary>
    /// Duplicates the ObjectHandle. Each resulting handle keeps the shared target alive until that
    /// handle is freed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ObjectHandle* CopyObjectHandle(ObjectHandle* self, ObjectHandle* other) {
        nint otherPtr = new System.IntPtr(*((long*)other));
        System.IntPtr newPtr;
        System.Runtime.InteropServices.GCHandle otherHandle = (System.Runtime.InteropServices.GCHandle)otherPtr;
        newPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target);
        *((long*)self) = (long)newPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Forwards the container's own address to FreeClassEntryVector. ReleaseFunctionEntryVector and
    /// ReleaseFuncParameterVector follow the same one-call pattern.
    /// </summary>
    internal static unsafe void ReleaseClassEntryVector(ClassEntryVector* self) {
        FreeClassEntryVector(self);
    }

    internal static unsafe void ReleaseFunctionEntryVector(FunctionEntryVector* self) {
        FreeFunctionEntryVector(self);
    }

    internal static unsafe void ReleaseFuncParameterVector(FuncParameterAllocator* self) {
        FreeFuncParameterVector(self);
    }

    internal static unsafe ulong MaxSizeWideString(wstring* self) {
        // This is one less than long.MaxValue, unlike MaxSizeWideCharAllocator, which returns
        // long.MaxValue itself.
        return 9223372036854775806;
    }

    /// <summary>
    /// Returns a pointer to the larger operand rather than the value itself. Ties go to _Left: with
    /// both operands pointing at 5, _Left is returned.
    /// </summary>
    internal static unsafe ulong* PickGreaterULongPtr(ulong* _Left, ulong* _Right) {
        ulong* result;
        if (*_Left >= *_Right) {
            result = _Left;
        } else {
            result = _Right;
        }
        return result;
    }

    /// <summary>
    /// Transfers ownership of the buffer to the caller. The word is read and then cleared to 0, so
    /// a later FreeCharBuffer on this holder passes 0 instead of the returned buffer, and the
    /// caller becomes responsible for releasing it.
    /// </summary>
    internal static unsafe sbyte* TakeCharBuffer(CharBufferHolder* self) {
        long pointer;
        pointer = (*((long*)self));
        *((long*)self) = 0;
        return (sbyte*)pointer;
    }

    /// <summary>
    /// Reads the stored buffer address without clearing it, so the holder keeps ownership.
    /// </summary>
    internal static unsafe sbyte* GetCharBuffer(CharBufferHolder* self) {
        return (sbyte*)(*((long*)self));
    }

    internal static unsafe void FreeCharBuffer(CharBufferHolder* self) {
        // The stored word is passed to DeleteArray without being cleared here. Calling this twice
        // on the same holder passes the same value twice.
        DeleteArray((void*)(*((long*)self)));
    }

    /// <summary>
    /// Stores the address returned by NewArray(_size) in the holder's first word. Any buffer
    /// already held is overwritten without going through DeleteArray, so an existing buffer has to
    /// be released or taken before this call.
    /// </summary>
    internal static unsafe CharBufferHolder* AllocCharBuffer(CharBufferHolder* self, ulong _size) {
        *((long*)self) = (long)NewArray(_size);
        return self;
    }

    /// <summary>
    /// Each Cast...ToAllocator method reinterprets the same address as the allocator type. Nothing
    /// is read, copied or offset, so the allocator view begins at the object's own start address.
    /// </summary>
    internal static unsafe BreakPointAllocator* CastBreakPointVectorToAllocator(BreakPointVector* self) {
        return (BreakPointAllocator*)self;
    }

    /// <summary>
    /// Returns self, and _Al is not used. The other Identity...Allocator methods behave the same
    /// way.
    /// </summary>
    internal static unsafe BreakPointAllocator* IdentityBreakPointAllocator(BreakPointAllocator* self, BreakPointAllocator* _Al) {
        return self;
    }

    internal static unsafe ClassEntryAllocator* CastClassEntryVectorToAllocator(ClassEntryVector* self) {
        return (ClassEntryAllocator*)self;
    }

    internal static unsafe ClassEntryAllocator* CastClassEntryVectorToAllocatorView(ClassEntryVector* self) {
        return (ClassEntryAllocator*)self;
    }

    internal static unsafe ClassEntryAllocator* IdentityClassEntryAllocator(ClassEntryAllocator* self, ClassEntryAllocator* _Al) {
        return self;
    }

    internal static unsafe FunctionEntryAllocator* CastFunctionEntryVectorToAllocator(FunctionEntryVector* self) {
        return (FunctionEntryAllocator*)self;
    }

    internal static unsafe FunctionEntryAllocator* CastFunctionEntryVectorToAllocatorView(FunctionEntryVector* self) {
        return (FunctionEntryAllocator*)self;
    }

    internal static unsafe FunctionEntryAllocator* IdentityFunctionEntryAllocator(FunctionEntryAllocator* self, FunctionEntryAllocator* _Al) {
        return self;
    }

    /// <summary>
    /// The argument already has the allocator type, so the pointer is returned as it is.
    /// </summary>
    internal static unsafe FuncParameterAllocator* CastFuncParameterVectorToAllocator(FuncParameterAllocator* self) {
        return self;
    }

    internal static unsafe FuncParameterAllocator* IdentityFuncParameterAllocator(FuncParameterAllocator* self, FuncParameterAllocator* _Al) {
        return self;
    }

    internal static unsafe RuntimeObjectAllocator* CastRuntimeObjectVectorToAllocator(RuntimeObjectVector* self) {
        return (RuntimeObjectAllocator*)self;
    }

    internal static unsafe RuntimeObjectAllocator* CastRuntimeObjectVectorToAllocatorView(RuntimeObjectVector* self) {
        return (RuntimeObjectAllocator*)self;
    }

    internal static unsafe RuntimeObjectAllocator* IdentityRuntimeObjectAllocator(RuntimeObjectAllocator* self, RuntimeObjectAllocator* _Al) {
        return self;
    }

    internal static unsafe WideCharAllocator* CastWideStringToAllocator(wstring* self) {
        return (WideCharAllocator*)self;
    }

    internal static unsafe WideCharAllocator* CastWideStringToAllocatorView(wstring* self) {
        return (WideCharAllocator*)self;
    }

    internal static unsafe void DisposeOvBxty(OvValue._Bxty* self) {
    }

    internal static unsafe WideCharAllocator* IdentityWideCharAllocator(WideCharAllocator* self, WideCharAllocator* _Al) {
        return self;
    }

    /// <summary>
    /// Returns long.MaxValue. MaxSizeWideString reports one less for the string itself.
    /// </summary>
    internal static unsafe ulong MaxSizeWideCharAllocator(WideCharAllocator* allocator) {
        return long.MaxValue;
    }

    internal static unsafe CharAllocator* CastNarrowStringToAllocator(@string* self) {
        return (CharAllocator*)self;
    }

    internal static unsafe CharAllocator* CastNarrowStringToAllocatorView(@string* self) {
        return (CharAllocator*)self;
    }

    internal static unsafe void DisposeOyBxty(OyValue._Bxty* self) {
    }

    internal static unsafe CharAllocator* IdentityCharAllocator(CharAllocator* self, CharAllocator* _Al) {
        return self;
    }

    /// <summary>
    /// Copies one 16-bit value from _Right to _Left.
    /// </summary>
    internal static unsafe void AssignUshort(ushort* _Left, ushort* _Right) {
        *_Left = *_Right;
    }

    /// <summary>
    /// Reinterprets the RqValue address as a BreakPointAllocator, with no offset.
    /// </summary>
    internal static unsafe BreakPointAllocator* CastRqToBreakPointAllocator(RqValue* self) {
        return (BreakPointAllocator*)self;
    }

    internal static unsafe BreakPointAllocator* CastBreakPointVectorToAllocatorView(BreakPointVector* self) {
        return (BreakPointAllocator*)self;
    }

    internal static unsafe ClassEntryAllocator* CastRuToClassEntryAllocator(RuValue* self) {
        return (ClassEntryAllocator*)self;
    }

    internal static unsafe ClassEntryAllocator* CastRuToClassEntryAllocatorView(RuValue* self) {
        return (ClassEntryAllocator*)self;
    }

    internal static unsafe FunctionEntryAllocator* CastRwToFunctionEntryAllocator(RwValue* self) {
        return (FunctionEntryAllocator*)self;
    }

    internal static unsafe FunctionEntryAllocator* CastRwToFunctionEntryAllocatorView(RwValue* self) {
        return (FunctionEntryAllocator*)self;
    }

    /// <summary>
    /// Reinterprets the RxValue address as a FuncParameterAllocator.
    /// </summary>
    internal static unsafe FuncParameterAllocator* CastRxToFuncParameterAllocator(RxValue* self) {
        return (FuncParameterAllocator*)self;
    }

    internal static unsafe FuncParameterAllocator* CastFuncParameterVectorToAllocatorView(FuncParameterAllocator* self) {
        return self;
    }

    internal static unsafe RuntimeObjectAllocator* CastScToRuntimeObjectAllocator(ScValue* self) {
        return (RuntimeObjectAllocator*)self;
    }

    internal static unsafe RuntimeObjectAllocator* CastScToRuntimeObjectAllocatorView(ScValue* self) {
        return (RuntimeObjectAllocator*)self;
    }

    internal static unsafe WideCharAllocator* CastOtToWideCharAllocator(OtValue* self) {
        return (WideCharAllocator*)self;
    }

    internal static unsafe WideCharAllocator* CastOtToWideCharAllocatorView(OtValue* self) {
        return (WideCharAllocator*)self;
    }

    internal static unsafe void CopyWideString(wstring* self, wstring* _Right) {
    }

    internal static unsafe void DisposeOvBxtyAlt(OvValue._Bxty* self) {
    }

    internal static unsafe void DisposeOv(OvValue* self) {
    }

    internal static unsafe CharAllocator* CastOuToCharAllocator(OuValue* self) {
        return (CharAllocator*)self;
    }

    internal static unsafe CharAllocator* CastOuToCharAllocatorView(OuValue* self) {
        return (CharAllocator*)self;
    }

    internal static unsafe void CopyNarrowString(@string* self, @string* _Right) {
    }

    internal static unsafe void DisposeOyBxtyAlt(OyValue._Bxty* self) {
    }

    internal static unsafe void DisposeOy(OyValue* self) {
    }

    /// <summary>
    /// Copies one byte from _Right to _Left.
    /// </summary>
    internal static unsafe void AssignSbyte(sbyte* _Left, sbyte* _Right) {
        *_Left = *_Right;
    }

    internal static unsafe BreakPointAllocator* CastRqToBreakPointAllocatorView(RqValue* self) {
        return (BreakPointAllocator*)self;
    }

    internal static unsafe FuncParameterAllocator* CastRxToFuncParameterAllocatorView(RxValue* self) {
        return (FuncParameterAllocator*)self;
    }

    internal static unsafe scriptRuntimeObjectC* IdentityRuntimeObject(scriptRuntimeObjectC* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// Destroys the element through DestroyWithFlags with flags 0u. The allocator argument is never
    /// read, so any RuntimeObjectAllocator pointer, including null, gives the same result.
    /// </summary>
    internal static unsafe void DestroyRuntimeObject(RuntimeObjectAllocator* _Al, scriptRuntimeObjectC* _Ptr) {
        DestroyWithFlags(_Ptr, 0u);
    }

    /// <summary>
    /// Mirrors PickGreaterULongPtr for the smaller value, and ties also go to _Left. For 3 and 3
    /// the test 3 &gt;= 3 holds and _Left is returned. For a _Left of 4 and a _Right of 2, _Right
    /// is returned.
    /// </summary>
    internal static unsafe ulong* PickSmallerULongPtr(ulong* _Left, ulong* _Right) {
        ulong* result;
        if (*_Right >= *_Left) {
            result = _Left;
        } else {
            result = _Right;
        }
        return result;
    }

    internal static unsafe OvValue* IdentityOv(OvValue* _Val) {
        return _Val;
    }

    internal static unsafe WideCharAllocator* IdentityWideCharAllocatorArg(WideCharAllocator* _Arg) {
        return _Arg;
    }

    internal static unsafe OyValue* IdentityOy(OyValue* _Val) {
        return _Val;
    }

    internal static unsafe CharAllocator* IdentityCharAllocatorArg(CharAllocator* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Each Cast...ToLong method exposes the first 64-bit word of the object at the same address.
    /// This gives callers word-level access like the handle and pointer-holder methods use.
    /// </summary>
    internal static unsafe long* CastUoToLong(UoValue* _Source) {
        return (long*)_Source;
    }

    internal static unsafe long* CastUtToLong(UtPointer* _Source) {
        return (long*)_Source;
    }

    internal static unsafe long* CastUuToLong(UuValue* _Source) {
        return (long*)_Source;
    }

    internal static unsafe long* CastUwToLong(UwValue* _Source) {
        return (long*)_Source;
    }

    internal static unsafe long* CastVaToLong(VaValue* _Source) {
        return (long*)_Source;
    }

    internal static unsafe long* CastVbToLong(VbValue* _Source) {
        return (long*)_Source;
    }

    /// <summary>
    /// Copies the pointer stored at value into _Obj. The characters it points to are not copied.
    /// </summary>
    internal static unsafe void AssignUshortPtr(ushort** _Obj, ushort** value) {
        *_Obj = *value;
    }

    internal static unsafe ushort* IdentityUshortPtr(ushort* _Ptr) {
        return _Ptr;
    }

    internal static unsafe sbyte* IdentitySbytePtr(sbyte* _Ptr) {
        return _Ptr;
    }

    internal static unsafe void AssignSbytePtr(sbyte** _Obj, sbyte** value) {
        *_Obj = *value;
    }

    internal static unsafe void AssignUshortPtrAlt(ushort** _Obj, ushort** value) {
        *_Obj = *value;
    }

    internal static unsafe void ResetUshortPtr(ushort** _Obj) {
    }

    internal static unsafe void ResetSbytePtr(sbyte** _Obj) {
    }

    /// <summary>
    /// Reads the stored pointer word and passes it to FreeRuntimeObjectVector only when it is
    /// non-zero, so an empty holder is a no-op. The word is not cleared afterward.
    /// </summary>
    internal static unsafe void FreeRuntimeObjectVectorPtr(RuntimeObjectVectorPtr* self) {
        ulong pointer;
        pointer = (ulong)(*((long*)self));
        if (pointer != 0) {
            FreeRuntimeObjectVector(pointer);
        }
    }

    /// <summary>
    /// Skips a zero word, otherwise frees through FreeFuncParameterVector. The word is left
    /// unchanged.
    /// </summary>
    internal static unsafe void FreeFuncParameterVectorPtr(FuncParameterVectorPtr* self) {
        ulong pointer;
        pointer = (ulong)(*((long*)self));
        if (pointer != 0) {
            FreeFuncParameterVector(pointer);
        }
    }

    /// <summary>
    /// Skips a zero word, otherwise frees through FreeFunctionEntryVector.
    /// </summary>
    internal static unsafe void FreeFunctionEntryVectorPtr(FunctionEntryVectorPtr* self) {
        ulong pointer;
        pointer = (ulong)(*((long*)self));
        if (pointer != 0) {
            FreeFunctionEntryVector(pointer);
        }
    }

    /// <summary>
    /// Skips a zero word, otherwise frees through FreeClassEntryVector.
    /// </summary>
    internal static unsafe void FreeClassEntryVectorPtr(ClassEntryVectorPtr* self) {
        ulong pointer;
        pointer = (ulong)(*((long*)self));
        if (pointer != 0) {
            FreeClassEntryVector(pointer);
        }
    }

    /// <summary>
    /// Skips a zero word, otherwise frees through FreeBreakPointVector.
    /// </summary>
    internal static unsafe void FreeBreakPointVectorPtr(BreakPointVectorPtr* self) {
        ulong pointer;
        pointer = (ulong)(*((long*)self));
        if (pointer != 0) {
            FreeBreakPointVector(pointer);
        }
    }

    internal static unsafe void ReserveBreakPoints(BreakPointVector* self, ulong _Newcapacity) {
        // The limit 576460752303423487 equals long.MaxValue / 16. Larger capacities are routed to
        // ThrowBreakPointsTooLong before ReallocateBreakPoints is called.
        if (_Newcapacity > 576460752303423487) {
            ThrowBreakPointsTooLong();
        }
        ReallocateBreakPoints(self, _Newcapacity);
    }

    /// <summary>
    /// The limit is long.MaxValue / 12, the same value that MaxCountClassEntryVector and
    /// MaxCountClassEntryAllocator return. All three must stay equal.
    /// </summary>
    internal static unsafe void ReserveClassEntries(ClassEntryVector* self, ulong _Newcapacity) {
        if (_Newcapacity > 768614336404564650) {
            ThrowClassEntriesTooLong();
        }
        ReallocateClassEntries(self, _Newcapacity);
    }

    /// <summary>
    /// The limit is long.MaxValue / 20, shared with MaxCountFunctionEntryVector and
    /// MaxCountFunctionEntryAllocator. A request of exactly 461168601842738790 passes, and one more
    /// goes to ThrowFunctionEntriesTooLong.
    /// </summary>
    internal static unsafe void ReserveFunctionEntries(FunctionEntryVector* self, ulong _Newcapacity) {
        if (_Newcapacity > 461168601842738790) {
            ThrowFunctionEntriesTooLong();
        }
        ReallocateFunctionEntries(self, _Newcapacity);
    }

    /// <summary>
    /// The limit is long.MaxValue / 16, shared with MaxCountFuncParameterVector and
    /// MaxCountFuncParameterAllocator.
    /// </summary>
    internal static unsafe void ReserveFuncParameters(FuncParameterAllocator* self, ulong _Newcapacity) {
        if (_Newcapacity > 576460752303423487) {
            ThrowFuncParametersTooLong();
        }
        ReallocateFuncParameters(self, _Newcapacity);
    }

    /// <summary>
    /// The limit is long.MaxValue / 16, shared with MaxCountRuntimeObjectVector and
    /// MaxCountRuntimeObjectAllocator.
    /// </summary>
    internal static unsafe void ReserveRuntimeObjects(RuntimeObjectVector* self, ulong _Newcapacity) {
        if (_Newcapacity > 576460752303423487) {
            ThrowRuntimeObjectsTooLong();
        }
        ReallocateRuntimeObjects(self, _Newcapacity);
    }

    /// <summary>
    /// Returns long.MaxValue, whereas MaxValueCharAllocator returns ulong.MaxValue for the
    /// character allocator.
    /// </summary>
    internal static unsafe ulong MaxSizeNarrowString(@string* self) {
        return long.MaxValue;
    }

    internal static unsafe ulong MaxCountBreakPointVector(BreakPointVector* self) {
        // This must match the limit checked in ReserveBreakPoints, which is long.MaxValue / 16.
        return 576460752303423487;
    }

    internal static unsafe ulong MaxCountClassEntryVector(ClassEntryVector* self) {
        // This must match the limit checked in ReserveClassEntries, which is long.MaxValue / 12.
        return 768614336404564650;
    }

    internal static unsafe ulong MaxCountFunctionEntryVector(FunctionEntryVector* self) {
        // This must match the limit checked in ReserveFunctionEntries, which is long.MaxValue / 20.
        return 461168601842738790;
    }

    /// <summary>
    /// Must match the limit checked in ReserveFuncParameters.
    /// </summary>
    internal static unsafe ulong MaxCountFuncParameterVector(FuncParameterAllocator* self) {
        return 576460752303423487;
    }

    /// <summary>
    /// Must match the limit checked in ReserveRuntimeObjects.
    /// </summary>
    internal static unsafe ulong MaxCountRuntimeObjectVector(RuntimeObjectVector* self) {
        return 576460752303423487;
    }

    internal static unsafe ulong MaxValueCharAllocator(CharAllocator* allocator) {
        return ulong.MaxValue;
    }

    /// <summary>
    /// The allocator-level counts repeat the container limits: long.MaxValue / 16 for break points,
    /// parameters and runtime objects, / 12 for class entries, and / 20 for function entries.
    /// </summary>
    internal static unsafe ulong MaxCountBreakPointAllocator(BreakPointAllocator* _Al) {
        return 576460752303423487;
    }

    internal static unsafe ulong MaxCountClassEntryAllocator(ClassEntryAllocator* _Al) {
        return 768614336404564650;
    }

    internal static unsafe ulong MaxCountFunctionEntryAllocator(FunctionEntryAllocator* _Al) {
        return 461168601842738790;
    }

    internal static unsafe ulong MaxCountFuncParameterAllocator(FuncParameterAllocator* _Al) {
        return 576460752303423487;
    }

    internal static unsafe ulong MaxCountRuntimeObjectAllocator(RuntimeObjectAllocator* _Al) {
        return 576460752303423487;
    }

    internal static unsafe GmValue* IdentityGm(GmValue* _Arg) {
        return _Arg;
    }

    internal static unsafe BreakPointAllocator* IdentityBreakPointAllocatorArg(BreakPointAllocator* _Arg) {
        return _Arg;
    }

    internal static unsafe scriptDebugC.debugBreakPointS** IdentityBreakPointPtr(scriptDebugC.debugBreakPointS** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Dereferences the slot _It points at. The slot must be readable, and a null element is
    /// returned as null.
    /// </summary>
    internal static unsafe scriptDebugC.debugBreakPointS* DerefBreakPoint(scriptDebugC.debugBreakPointS** _It) {
        return *_It;
    }

    internal static unsafe scriptContainerClassListEntryS* IdentityClassEntry(scriptContainerClassListEntryS* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// Destroys the class-list entry through DeleteClassListEntry with flags 0u, and _Al is
    /// ignored.
    /// </summary>
    internal static unsafe void DestroyClassEntry(ClassEntryAllocator* _Al, scriptContainerClassListEntryS* _Ptr) {
        DeleteClassListEntry(_Ptr, 0u);
    }

    internal static unsafe scriptContainerClassListEntryS** IdentityClassEntryPtr(scriptContainerClassListEntryS** _Arg) {
        return _Arg;
    }

    internal static unsafe scriptContainerClassListEntryS* DerefClassEntry(scriptContainerClassListEntryS** _It) {
        return *_It;
    }

    internal static unsafe ClassEntryAllocator* IdentityClassEntryAllocatorArg(ClassEntryAllocator* _Arg) {
        return _Arg;
    }

    internal static unsafe scriptContainerClassListEntryS** IdentityClassEntryPtrAlt(scriptContainerClassListEntryS** _Arg) {
        return _Arg;
    }

    internal static unsafe scriptContainerFunctionListEntryS* IdentityFunctionEntry(scriptContainerFunctionListEntryS* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// Destroys the function-list entry through DeleteFunctionListEntry with flags 0u, and _Al is
    /// ignored.
    /// </summary>
    internal static unsafe void DestroyFunctionEntry(FunctionEntryAllocator* _Al, scriptContainerFunctionListEntryS* _Ptr) {
        DeleteFunctionListEntry(_Ptr, 0u);
    }

    internal static unsafe scriptContainerFunctionListEntryS** IdentityFunctionEntryPtr(scriptContainerFunctionListEntryS** _Arg) {
        return _Arg;
    }

    internal static unsafe scriptContainerFunctionListEntryS* DerefFunctionEntry(scriptContainerFunctionListEntryS** _It) {
        return *_It;
    }

    internal static unsafe FunctionEntryAllocator* IdentityFunctionEntryAllocatorArg(FunctionEntryAllocator* _Arg) {
        return _Arg;
    }

    internal static unsafe scriptContainerFunctionListEntryS** IdentityFunctionEntryPtrAlt(scriptContainerFunctionListEntryS** _Arg) {
        return _Arg;
    }

    internal static unsafe FuncParameterAllocator* IdentityFuncParameterAllocatorArg(FuncParameterAllocator* _Arg) {
        return _Arg;
    }

    internal static unsafe scriptTypeInfoFuncParameterDescS** IdentityParamDescPtr(scriptTypeInfoFuncParameterDescS** _Arg) {
        return _Arg;
    }

    internal static unsafe scriptTypeInfoFuncParameterDescS* DerefParamDesc(scriptTypeInfoFuncParameterDescS** _It) {
        return *_It;
    }

    internal static unsafe RuntimeObjectAllocator* IdentityRuntimeObjectAllocatorArg(RuntimeObjectAllocator* _Arg) {
        return _Arg;
    }

    internal static unsafe scriptRuntimeObjectC** IdentityRuntimeObjectPtr(scriptRuntimeObjectC** _Arg) {
        return _Arg;
    }

    internal static unsafe scriptRuntimeObjectC* DerefRuntimeObject(scriptRuntimeObjectC** _It) {
        return *_It;
    }

    internal static unsafe ushort* AllocUshortBufferGrow(WideCharAllocator* _Al, ulong* _Capacity) {
        ulong count;
        ushort* buffer;
        *_Capacity = *_Capacity + 1;
        count = *_Capacity;
        buffer = AllocUshortArray(_Al, count);
        *_Capacity = *_Capacity - 1;
        return buffer;
    }

    internal static unsafe WideCharAllocator* IdentityWideCharAllocatorArgAlt(WideCharAllocator* _Arg) {
        return _Arg;
    }

    internal static unsafe sbyte* AllocSbyteBufferGrow(CharAllocator* _Al, ulong* _Capacity) {
        ulong count;
        void* memory;
        *_Capacity = *_Capacity + 1;
        count = *_Capacity;
        // Requests of 4096 bytes or more go through AllocateAligned, while smaller non-zero
        // requests use @new. The memory must later be released along the same path it was
        // allocated on.
        if (count >= 4096) {
            memory = AllocateAligned(count);
        } else if (count != 0) {
            memory = @new(count);
        } else {
            memory = null;
        }
        *_Capacity = *_Capacity - 1;
        return (sbyte*)memory;
    }

    internal static unsafe void AssignSbytePtrAlt(sbyte** _Obj, sbyte** value) {
        *_Obj = *value;
    }

    internal static unsafe CharAllocator* IdentityCharAllocatorArgAlt(CharAllocator* _Arg) {
        return _Arg;
    }

    internal static unsafe scriptDebugC.debugBreakPointS* IdentityBreakPoint(scriptDebugC.debugBreakPointS* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// Destroys the break point through DeleteBreakPoint with flags 0u, and _Al is ignored.
    /// </summary>
    internal static unsafe void DestroyBreakPoint(BreakPointAllocator* _Al, scriptDebugC.debugBreakPointS* _Ptr) {
        DeleteBreakPoint(_Ptr, 0u);
    }

    internal static unsafe scriptTypeInfoFuncParameterDescS* IdentityParamDesc(scriptTypeInfoFuncParameterDescS* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// Destroys the parameter description through DeleteFuncParameterDesc with flags 0u.
    /// </summary>
    internal static unsafe void DestroyParamDesc(FuncParameterAllocator* _Al, scriptTypeInfoFuncParameterDescS* _Ptr) {
        DeleteFuncParameterDesc(_Ptr, 0u);
    }

    internal static unsafe ushort** IdentityUshortPtrPtr(ushort** _Val) {
        return _Val;
    }

    internal static unsafe ushort** IdentityUshortPtrPtrAlt(ushort** _Arg) {
        return _Arg;
    }

    internal static unsafe sbyte** IdentitySbytePtrPtr(sbyte** _Val) {
        return _Val;
    }

    internal static unsafe sbyte** IdentitySbytePtrPtrAlt(sbyte** _Arg) {
        return _Arg;
    }

    internal static unsafe ushort** IdentityUshortPtrPtrAltTwo(ushort** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Reads the count through the pointer and forwards it. Unlike the Grow variants, this never
    /// modifies *_Count.
    /// </summary>
    internal static unsafe scriptDebugC.debugBreakPointS* AllocBreakPoints(BreakPointAllocator* _Al, ulong* _Count) {
        return AllocateBreakPointArray(_Al, *_Count);
    }

    internal static unsafe scriptContainerClassListEntryS* AllocClassEntries(ClassEntryAllocator* _Al, ulong* _Count) {
        return AllocateClassEntryArray(_Al, *_Count);
    }

    internal static unsafe scriptContainerFunctionListEntryS* AllocFunctionEntries(FunctionEntryAllocator* _Al, ulong* _Count) {
        return AllocateFunctionEntryArray(_Al, *_Count);
    }

    internal static unsafe scriptTypeInfoFuncParameterDescS* AllocParamDescs(FuncParameterAllocator* _Al, ulong* _Count) {
        return AllocateParamDescArray(_Al, *_Count);
    }

    internal static unsafe scriptRuntimeObjectC* AllocRuntimeObjects(RuntimeObjectAllocator* _Al, ulong* _Count) {
        return AllocateRuntimeObjectArray(_Al, *_Count);
    }

    internal static unsafe scriptObjectDocumentationS* IdentityObjectDoc(scriptObjectDocumentationS* _Arg) {
        return _Arg;
    }

    internal static unsafe void CopyObjectDoc(scriptObjectDocumentationS* _Obj, scriptObjectDocumentationS* source) {
        CopyConstructObjectDoc(_Obj, source);
    }

    internal static unsafe scriptDebugC.debugBreakPointS** IdentityBreakPointPtrAlt(scriptDebugC.debugBreakPointS** _Arg) {
        return _Arg;
    }

    internal static unsafe scriptTypeInfoFuncParameterDescS** IdentityParamDescPtrAlt(scriptTypeInfoFuncParameterDescS** _Arg) {
        return _Arg;
    }

    internal static unsafe scriptRuntimeObjectC** IdentityRuntimeObjectPtrAlt(scriptRuntimeObjectC** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Allocates exactly *_Count elements with no extra slot, and sizing and overflow rules come
    /// from AllocUshortArray.
    /// </summary>
    internal static unsafe ushort* AllocUshortBuffer(WideCharAllocator* _Al, ulong* _Count) {
        return AllocUshortArray(_Al, *_Count);
    }

    internal static unsafe sbyte* AllocSbyteBuffer(CharAllocator* _Al, ulong* _Count) {
        ulong count;
        void* memory;
        count = *_Count;
        if (count >= 4096) {
            memory = AllocateAligned(count);
        } else if (count != 0) {
            memory = @new(count);
        } else {
            memory = null;
        }
        return (sbyte*)memory;
    }

    internal static unsafe sbyte** IdentitySbytePtrPtrAltTwo(sbyte** _Arg) {
        return _Arg;
    }

    internal static unsafe void* AllocRawBytes(ulong _Bytes) {
        if (_Bytes >= 4096) {
            return AllocateAligned(_Bytes);
        }
        if (_Bytes != 0) {
            return @new(_Bytes);
        }
        return null;
    }

    internal static unsafe ushort* AllocUshortArray(WideCharAllocator* self, ulong _Count) {
        ulong byteCount;
        void* memory;
        // Counts above long.MaxValue are rejected through ThrowBadArrayNewLength before multiplying
        // by 2, which keeps the byte count from wrapping past ulong.MaxValue. For example, 2^63
        // elements would need 2^64 bytes, which wraps to 0.
        if (_Count > long.MaxValue) {
            ThrowBadArrayNewLength();
        }
        // Each ushort takes 2 bytes. A count of 2048 becomes 4096 bytes and therefore goes to
        // AllocateAligned.
        byteCount = _Count * 2;
        if (byteCount >= 4096) {
            memory = AllocateAligned(byteCount);
        } else if (byteCount != 0) {
            memory = @new(byteCount);
        } else {
            memory = null;
        }
        return (ushort*)memory;
    }

    /// <summary>
    /// Each element is one byte, so the thresholds apply to _Count directly and no overflow check
    /// or multiply is needed.
    /// </summary>
    internal static unsafe sbyte* AllocSbyteArray(CharAllocator* self, ulong _Count) {
        void* memory;
        if (_Count >= 4096) {
            memory = AllocateAligned(_Count);
        } else if (_Count != 0) {
            memory = @new(_Count);
        } else {
            memory = null;
        }
        return (sbyte*)memory;
    }

    internal static unsafe scriptObjectDocumentationS* IdentityObjectDocAlt(scriptObjectDocumentationS* _Val) {
        return _Val;
    }

    internal static unsafe scriptDebugC.debugBreakPointS* IdentityBreakPointAlt(scriptDebugC.debugBreakPointS* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs the element at _Ptr from source through CopyConstructBreakPoint. _Ptr must
    /// point at storage for one element, and _Al is unused.
    /// </summary>
    internal static unsafe void CopyBreakPoint(BreakPointAllocator* _Al, scriptDebugC.debugBreakPointS* _Ptr, scriptDebugC.debugBreakPointS* source) {
        CopyConstructBreakPoint(_Ptr, source);
    }

    internal static unsafe scriptContainerClassListEntryS* IdentityClassEntryAlt(scriptContainerClassListEntryS* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs a class-list entry in place at _Ptr, and _Al is unused.
    /// </summary>
    internal static unsafe void CopyClassEntry(ClassEntryAllocator* _Al, scriptContainerClassListEntryS* _Ptr, scriptContainerClassListEntryS* source) {
        CopyConstructClassEntry(_Ptr, source);
    }

    internal static unsafe scriptContainerFunctionListEntryS* IdentityFunctionEntryAlt(scriptContainerFunctionListEntryS* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs a function-list entry in place at _Ptr.
    /// </summary>
    internal static unsafe void CopyFunctionEntry(FunctionEntryAllocator* _Al, scriptContainerFunctionListEntryS* _Ptr, scriptContainerFunctionListEntryS* source) {
        CopyConstructFunctionEntry(_Ptr, source);
    }

    internal static unsafe scriptTypeInfoFuncParameterDescS* IdentityParamDescAlt(scriptTypeInfoFuncParameterDescS* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs a parameter description in place at _Ptr.
    /// </summary>
    internal static unsafe void CopyParamDesc(FuncParameterAllocator* _Al, scriptTypeInfoFuncParameterDescS* _Ptr, scriptTypeInfoFuncParameterDescS* source) {
        CopyConstructParamDesc(_Ptr, source);
    }

    internal static unsafe scriptRuntimeObjectC* IdentityRuntimeObjectAlt(scriptRuntimeObjectC* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs a runtime object element in place at _Ptr through
    /// CopyConstructRuntimeObjectElement.
    /// </summary>
    internal static unsafe void CopyRuntimeObject(RuntimeObjectAllocator* _Al, scriptRuntimeObjectC* _Ptr, scriptRuntimeObjectC* source) {
        CopyConstructRuntimeObjectElement(_Ptr, source);
    }

    /// <summary>
    /// Uses the same guard as AllocUshortArray, so counts above long.MaxValue reach
    /// ThrowBadArrayNewLength before doubling. For example, 5 returns 10, and long.MaxValue returns
    /// ulong.MaxValue - 1 without wrapping.
    /// </summary>
    internal static ulong DoubleCountChecked(ulong _Count) {
        if (_Count > long.MaxValue) {
            ThrowBadArrayNewLength();
        }
        return _Count * 2;
    }

    internal static ulong IdentityCount(ulong _Count) {
        return _Count;
    }

    /// <summary>
    /// Overload for the f tag type, which behaves like the g-tag version by returning _Where and
    /// ignoring size.
    /// </summary>
    internal static unsafe void* PlaceNewTagged(ulong size, void* _Where, f.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, f.__clr_placement_new_t tag) {
    }

    internal static unsafe void DestroyIteratorBase(std._Iterator_base0* self, void* pointer) {
    }

    /// <summary>
    /// Searches depth-first. It compares testType's FullName with typeName ignoring case, then
    /// recurses into each nested type in array order and returns the first match, or null. Nested
    /// names use '+', so "ns.outer+inner" matches Ns.Outer+Inner on the second level.
    /// </summary>
    internal static System.Type GetTypeByNameRecursive(System.Type testType, string typeName) {
        System.Type[] nestedTypes;
        int index;
        // OrdinalIgnoreCase compares character by character without culture rules, and a null
        // FullName simply fails to match.
        if (string.Compare(testType.FullName, typeName, System.StringComparison.OrdinalIgnoreCase) == 0) {
            return testType;
        }
        // GetNestedTypes() with no arguments returns only public nested types, so non-public
        // nested types are never visited.
        nestedTypes = testType.GetNestedTypes();
        for (index = 0; index < nestedTypes.Length; index++) {
            System.Type type = GetTypeByNameRecursive(nestedTypes[index], typeName);
            if (type != null) {
                return type;
            }
        }
        return null;
    }

    /// <summary>
    /// First tries Type.GetType without throwing and ignoring case, which handles
    /// assembly-qualified names and types in the calling assembly or core library. It then scans
    /// the loaded assemblies in the order GetAssemblies returns them and returns the first
    /// case-insensitive hit, or null. It does not call GetTypeByNameRecursive.
    /// </summary>
    internal static System.Type GetTypeByName(string typeName) {
        System.Reflection.Assembly[] assemblies;
        int index;
        System.Reflection.Assembly assembly;
        System.Type type = System.Type.GetType(typeName, false, true);
        if (type != null) {
            return type;
        }
        assemblies = System.AppDomain.CurrentDomain.GetAssemblies();
        for (index = 0; index < assemblies.Length; index++) {
            assembly = assemblies[index];
            // Dynamic assemblies are not searched in this loop.
            if (!assembly.IsDynamic) {
                System.Type type2 = assembly.GetType(typeName, false, true);
                if (type2 != null) {
                    return type2;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Passes the same address, reinterpreted as std.aeq*, to DestroyHandle.
    /// </summary>
    internal static unsafe void CastAdyToAeq(AdyValue* self) {
        DestroyHandle((std.aeq*)self);
    }

    /// <summary>
    /// Reinterprets the address as QString* and forwards it to DestroyQString, with no null check
    /// here.
    /// </summary>
    internal static unsafe void ReleaseQString(QStringValue* self) {
        DestroyQString((QString*)self);
    }
}

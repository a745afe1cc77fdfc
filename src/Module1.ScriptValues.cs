using System.Runtime.CompilerServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// The module-level object that the RunGlobalCleanup entry points release; null until
    /// something sets it.
    /// </summary>
    internal static void* GlobalObject;

    /// <summary>
    /// Loads the module as a mixed-mode module is loaded, with the load error message held in a
    /// handle for the length of the load.
    /// </summary>
    [ModuleInitializer]
    internal static void LoadModule()
    {
        CrtImplementationDetails.LanguageSupport languageSupport;
        InitLanguageSupport(&languageSupport);
        try
        {
            LoadModuleWithHandling(&languageSupport);
        }
        finally
        {
            FreeLanguageSupport(&languageSupport);
        }
    }

    /// <summary>
    /// Gives the value its own handle to the source's target, or 0 when the source holds none,
    /// and copies the bytes after the handle word as they are.
    /// </summary>
    internal static void CopyHandleValue(void* self, void* other, ulong size)
    {
        if (*(long*)other != 0)
        {
            CopyObjectHandle((ObjectHandle*)self, (ObjectHandle*)other);
        }
        else
        {
            *(long*)self = 0;
        }
        memmove((long*)self + 1, (long*)other + 1, size - 8);
    }

    /// <summary>
    /// Frees the handle the value holds and sets its word to 0, so a second call does nothing.
    /// </summary>
    internal static void DestroyHandleWord(void* self)
    {
        if (*(long*)self != 0)
        {
            FreeObjectHandle((ObjectHandle*)self);
        }
    }

    /// <summary>
    /// Destroys the value; bit 1 of flags also frees its memory, and bit 4 chooses the sized
    /// delete over the plain one, as DestroyWithFlags does.
    /// </summary>
    private static void* DeleteHandleValue(void* self, uint flags, ulong size)
    {
        DestroyHandleWord(self);
        if ((flags & 1u) != 0)
        {
            if ((flags & 4u) == 0)
                delete(self);
            else
                delete(self, size);
        }
        return self;
    }

    /// <summary>
    /// A block for count elements of the given size; a count whose byte size would pass
    /// long.MaxValue goes to ThrowBadArrayNewLength first.
    /// </summary>
    private static void* AllocElements(ulong count, ulong size)
    {
        if (count > long.MaxValue / size)
        {
            ThrowBadArrayNewLength();
        }
        return AllocRawBytes(count * size);
    }

    internal static void CopyConstructScriptString(scriptStringC* self, scriptStringC* other)
    {
        CopyHandleValue(self, other, 8);
    }

    internal static void DestroyScriptString(scriptStringC* self)
    {
        DestroyHandleWord(self);
    }

    internal static void CopyConstructRuntimeObject(scriptRuntimeObjectC* self, scriptRuntimeObjectC* other)
    {
        CopyHandleValue(self, other, 32);
    }

    internal static void CopyConstructRuntimeObjectElement(scriptRuntimeObjectC* self, scriptRuntimeObjectC* other)
    {
        CopyConstructRuntimeObject(self, other);
    }

    internal static void ReleaseRuntimeObject(scriptRuntimeObjectC* self)
    {
        DestroyHandleWord(self);
    }

    internal static void CopyConstructObjectDoc(scriptObjectDocumentationS* self, scriptObjectDocumentationS* other)
    {
        CopyHandleValue(self, other, 24);
    }

    internal static void DestroyObjectDoc(scriptObjectDocumentationS* self)
    {
        DestroyHandleWord(self);
    }

    internal static void CopyConstructBreakPoint(scriptDebugC.debugBreakPointS* self, scriptDebugC.debugBreakPointS* other)
    {
        CopyHandleValue(self, other, 16);
    }

    internal static void CopyConstructClassEntry(scriptContainerClassListEntryS* self, scriptContainerClassListEntryS* other)
    {
        CopyHandleValue(self, other, 12);
    }

    internal static void CopyConstructFunctionEntry(scriptContainerFunctionListEntryS* self, scriptContainerFunctionListEntryS* other)
    {
        CopyHandleValue(self, other, 20);
    }

    internal static void CopyConstructParamDesc(scriptTypeInfoFuncParameterDescS* self, scriptTypeInfoFuncParameterDescS* other)
    {
        CopyHandleValue(self, other, 16);
    }

    internal static void ClearComVariant(mzComVariantC* self)
    {
        DestroyHandleWord(self);
    }

    internal static void* DeleteBreakPoint(scriptDebugC.debugBreakPointS* self, uint flags)
    {
        return DeleteHandleValue(self, flags, 16);
    }

    internal static void* DeleteClassListEntry(scriptContainerClassListEntryS* self, uint flags)
    {
        return DeleteHandleValue(self, flags, 12);
    }

    internal static void* DeleteFunctionListEntry(scriptContainerFunctionListEntryS* self, uint flags)
    {
        return DeleteHandleValue(self, flags, 20);
    }

    internal static void* DeleteFuncParameterDesc(scriptTypeInfoFuncParameterDescS* self, uint flags)
    {
        return DeleteHandleValue(self, flags, 16);
    }

    internal static scriptDebugC.debugBreakPointS* AllocateBreakPointArray(BreakPointAllocator* self, ulong _Count)
    {
        return (scriptDebugC.debugBreakPointS*)AllocElements(_Count, 16);
    }

    internal static scriptContainerClassListEntryS* AllocateClassEntryArray(ClassEntryAllocator* self, ulong _Count)
    {
        return (scriptContainerClassListEntryS*)AllocElements(_Count, 12);
    }

    internal static scriptContainerFunctionListEntryS* AllocateFunctionEntryArray(FunctionEntryAllocator* self, ulong _Count)
    {
        return (scriptContainerFunctionListEntryS*)AllocElements(_Count, 20);
    }

    internal static scriptTypeInfoFuncParameterDescS* AllocateParamDescArray(FuncParameterAllocator* self, ulong _Count)
    {
        return (scriptTypeInfoFuncParameterDescS*)AllocElements(_Count, 16);
    }

    internal static scriptRuntimeObjectC* AllocateRuntimeObjectArray(RuntimeObjectAllocator* self, ulong _Count)
    {
        return (scriptRuntimeObjectC*)AllocElements(_Count, 32);
    }

    internal static void FreeAssemblySlot(AssemblySlot* self)
    {
        FreeAssemblyHandle((AssemblyHandle*)self);
    }

    internal static void FreeTypeSlot(TypeSlot* self)
    {
        FreeTypeHandle((TypeHandle*)self);
    }

    /// <summary>
    /// Destroys the handle word the object holds; a null object, or one already destroyed, has
    /// nothing left to do.
    /// </summary>
    internal static void mzRunGlobalCleanupFor(void* self)
    {
        if (self != null)
        {
            DestroyHandleWord(self);
        }
    }
}

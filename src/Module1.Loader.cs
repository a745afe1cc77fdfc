/*
 * Supports loading and unloading a mixed native and managed C++ module. LoadModuleWithHandling
 * stores a default error message in a GC handle kept in the LanguageSupport block, counts the
 * instance in LoadedInstances and runs InitializeModule. If initialization fails,
 * CleanupAfterFailure undoes the count and the stored message is rethrown as a
 * ModuleLoadException. OnProcessExitEvent and ExitCallbackHandler run the exit callbacks at
 * shutdown, and whichever instance takes the count to zero uninitializes the default domain. A
 * depth-counted lock object guards the at-exit lists that _initatexit_m and _initatexit_app_domain
 * allocate, and small helpers store or pass pointers through unchanged.
 */
using CrtImplementationDetails;
using std;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal unsafe partial class Module1
{
    /// <summary>
    /// Stores the script type id pointer in the first eight bytes of the tuple and returns the same
    /// tuple. The second argument is not read.
    /// </summary>
    internal static std.TypeIdTuple* InitTypeIdTuple(std.TypeIdTuple* e, std._Exact_args_t unused, scriptTypeIdT* _This_arg)
    {
        *(long*)e = (long)_This_arg;
        return e;
    }

    /// <summary>
    /// Each To…Pointer and To…PointerCopy helper from here through ToAhtPointerCopy returns its
    /// argument unchanged. No object is copied, whatever the name says.
    /// </summary>
    internal static q.__l7.aho* ToAhoPointer(q.__l7.aho* _Arg)
    {
        return _Arg;
    }

    internal static q.__l7.aho* ToAhoPointerCopy(q.__l7.aho* _Arg)
    {
        return _Arg;
    }

    internal static q.__l10.ahp* ToAhpPointer(q.__l10.ahp* _Arg)
    {
        return _Arg;
    }

    internal static q.__l10.ahp* ToAhpPointerCopy(q.__l10.ahp* _Arg)
    {
        return _Arg;
    }

    internal static q.__l13.ahq* ToAhqPointer(q.__l13.ahq* _Arg)
    {
        return _Arg;
    }

    internal static q.__l13.ahq* ToAhqPointerCopy(q.__l13.ahq* _Arg)
    {
        return _Arg;
    }

    internal static q.__l16.ahr* ToAhrPointer(q.__l16.ahr* _Arg)
    {
        return _Arg;
    }

    internal static q.__l16.ahr* ToAhrPointerCopy(q.__l16.ahr* _Arg)
    {
        return _Arg;
    }

    internal static q.__l19.ahs* ToAhsPointer(q.__l19.ahs* _Arg)
    {
        return _Arg;
    }

    internal static q.__l19.ahs* ToAhsPointerCopy(q.__l19.ahs* _Arg)
    {
        return _Arg;
    }

    internal static q.__l22.aht* ToAhtPointer(q.__l22.aht* _Arg)
    {
        return _Arg;
    }

    internal static q.__l22.aht* ToAhtPointerCopy(q.__l22.aht* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Does the same eight-byte pointer store as InitTypeIdTuple, but into an akc block.
    /// </summary>
    internal static std.akc* InitAkc(std.akc* e, scriptTypeIdT* _Arg)
    {
        *(long*)e = (long)_Arg;
        return e;
    }

    /// <summary>
    /// Reads back the pointer that InitTypeIdTuple or InitAkc wrote into the first eight bytes.
    /// </summary>
    internal static scriptTypeIdT* GetScriptTypeId(std.TypeIdTuple* _Tuple)
    {
        return (scriptTypeIdT*)*(long*)_Tuple;
    }

    internal static std.TypeIdTuple* ToTypeIdTuplePointer(std.TypeIdTuple* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Allocates nothing and returns _Where as given, without reading size or tag. The caller then
    /// builds the object in place at that address.
    /// </summary>
    internal static void* PlaceNewTagged(ulong size, void* _Where, c.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static void RegisterAtExit()
    {
        // Adds RunGlobalCleanupAtExit to the managed at-exit list, so GlobalObject's cleanup runs
        // when that list is processed.
        _atexit_m((delegate*<void>)&RunGlobalCleanupAtExit);
    }

    /// <summary>
    /// This method, RunGlobalCleanupFromTerminate and RunGlobalCleanupAtExit make the same call for
    /// GlobalObject. The terminate pointer is not read.
    /// </summary>
    internal static void RunGlobalCleanup()
    {
        mzRunGlobalCleanupFor(GlobalObject);
    }

    internal static void RunGlobalCleanupFromTerminate(p_global_terminate* e)
    {
        mzRunGlobalCleanupFor(GlobalObject);
    }

    internal static void RunGlobalCleanupAtExit()
    {
        mzRunGlobalCleanupFor(GlobalObject);
    }

    internal static void ThrowNestedLoadException(Exception innerException, Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    internal static void AddUninitializerHandler(EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    internal static bool __scrt_is_safe_for_managed_code()
    {
        // Returns false while the stored DllMain reason is 0 or 1, and true for any other value.
        uint reason = __scrt_native_dllmain_reason;
        switch (reason)
        {
            case 0:
            case 1:
                return false;
        }
        return true;
    }

    [SecuritySafeCritical]
    internal static int KeepAliveCookie(void* cookie)
    {
        // Keeps a boxed int.MaxValue alive rather than the cookie, which is not read. The result
        // is always 0.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    internal static bool IsStartupPending()
    {
        // Startup counts as pending in two cases. Process startup exists but has not finished, or
        // native startup exists, has not finished and its state is still uninitialized.
        return (HasProcessStartup() && !ProcessInitialized)
            || (HasNativeStartup() && !NativeInitialized && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    internal static bool GetInitializedFlag()
    {
        return AppDomainInitialized;
    }

    /// <summary>
    /// Each reset below writes one shared field. The progress resets each set a different progress
    /// field to notStarted, and the field they write is the one in the body.
    /// </summary>
    internal static void ResetActiveDomainCount()
    {
        ActiveDomainCount = 0;
    }

    internal static void ResetShutdownFlag()
    {
        ShutdownFlag = 0;
    }

    internal static void ResetIsInitialized()
    {
        IsInitialized = false;
    }

    internal static void ResetThreadProgress()
    {
        ShutdownProgress = CrtImplementationDetails.Progress.notStarted;
    }

    internal static void ResetStartupProgress()
    {
        PendingAtExitProgress = CrtImplementationDetails.Progress.notStarted;
    }

    internal static void ResetModuleProgress()
    {
        CleanupProgress = CrtImplementationDetails.Progress.notStarted;
    }

    internal static void ResetExitProgress()
    {
        PendingTerminateProgress = CrtImplementationDetails.Progress.notStarted;
    }

    [SecuritySafeCritical]
    internal static void LoadDefaultDomain(CrtImplementationDetails.LanguageSupport* e)
    {
        // The load error text is overwritten before InitializeDefaultDomain runs. If that call
        // throws, the handler in LoadModuleWithHandling reads this default-appdomain text back out
        // of the handle.
        SetErrorMessage((StringHandle*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    [SecurityCritical]
    internal static int ExitCallbackHandler(void* cookie)
    {
        // The exit callback runs before either initialized flag is cleared.
        _exit_callback();
        ProcessInitialized = false;
        // _cexit and the state reset run only while NativeExitPending is set, and NativeExitPending
        // is cleared straight after, so they run at most once until it is set again.
        // ProcessInitialized and NativeInitialized are cleared on every call, and the result is
        // always 0.
        if (NativeExitPending)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            NativeExitPending = false;
        }
        NativeInitialized = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [PrePrepareMethod]
    internal static void OnProcessExitEvent(object sender, EventArgs args)
    {
        // The exchange lets only the first caller through, even when several threads raise the
        // event at once. Later calls find the flag at 1 and do nothing until ResetShutdownFlag
        // sets it back to 0. A zero ActiveDomainCount skips everything.
        if (ActiveDomainCount != 0 && Interlocked.Exchange(ref ShutdownFlag, 1) == 0)
        {
            // The decrement comes before the callback so it records whether this instance was the
            // last one. Going from 2 to 1 runs only the callback; going from 1 to 0 also
            // uninitializes the default domain.
            bool last = Interlocked.Decrement(ref LoadedInstances) == 0;
            RunAppExitCallback();
            if (last)
            {
                UninitializeDefaultDomain();
            }
        }
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void CleanupAfterFailure(CrtImplementationDetails.LanguageSupport* e, Exception innerException)
    {
        try
        {
            // Does the same undo as OnProcessExitEvent, but any failure here is rethrown as a
            // nested load exception that carries both the original error and the cleanup error.
            bool last = Interlocked.Decrement(ref LoadedInstances) == 0;
            RunAppExitCallback();
            if (last)
            {
                UninitializeDefaultDomain();
            }
        }
        catch (Exception nested)
        {
            ThrowNestedLoadException(innerException, nested);
        }
        catch
        {
            // A throw that is not an Exception has no object to pass on, so null is given as the
            // nested error.
            ThrowNestedLoadException(innerException, null);
        }
    }

    [SecurityCritical]
    internal static CrtImplementationDetails.LanguageSupport* InitLanguageSupport(CrtImplementationDetails.LanguageSupport* e)
    {
        // Allocates a GC handle whose target is null and stores its IntPtr in the block's first
        // eight bytes. SetErrorMessage later retargets this handle, and FreeLanguageSupport
        // releases it.
        AllocGcHandle((StringHandle*)e);
        return e;
    }

    [SecurityCritical]
    internal static void FreeLanguageSupport(CrtImplementationDetails.LanguageSupport* e)
    {
        FreeGcHandle((StringHandle*)e);
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static void LoadModuleWithHandling(CrtImplementationDetails.LanguageSupport* e)
    {
        // The flag records whether LoadedInstances was raised, so the catch blocks undo the count
        // only after it really happened.
        bool incremented = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetErrorMessage((StringHandle*)e, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // Doing the increment and the flag update inside the finally of an empty constrained
            // try keeps a thread abort from landing between them.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref LoadedInstances);
                incremented = true;
            }
            // Any exception from InitializeModule goes to the catches below.
            InitializeModule(e);
        }
        catch (Exception ex)
        {
            if (incremented)
            {
                CleanupAfterFailure(e, ex);
            }
            // The message comes from the handle, so it is whatever text the latest stage set
            // before failing, for example the default-appdomain text once LoadDefaultDomain has
            // run.
            ThrowModuleLoadException(GetString((StringHandle*)e), ex);
        }
        catch
        {
            if (incremented)
            {
                CleanupAfterFailure(e, null);
            }
            ThrowModuleLoadException(GetString((StringHandle*)e), null);
        }
    }

    [SecurityCritical]
    internal static StringHandle* SetErrorMessage(StringHandle* e, string message)
    {
        // Rebuilds the handle from the stored IntPtr and points it at the new string.
        // AllocGcHandle must already have run on e.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)e));
        handle.Target = message;
        return e;
    }

    [SecuritySafeCritical]
    internal static StringHandle* AllocGcHandle(StringHandle* e)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)e = (long)handle.ToPointer();
        return e;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        // Widens count to ulong and calls the overload that takes that parameter type.
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    [SecurityCritical]
    internal static ValueType GetCurrentHandleTarget()
    {
        // A null LockHandle means no handle is stored, and null is returned. Otherwise a GCHandle
        // is rebuilt from the stored pointer and returned boxed.
        if (LockHandle != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(LockHandle));
        }
        return null;
    }

    [SecurityCritical]
    internal static void SetCurrentHandle(object value)
    {
        // The stored handle is cleared before SetLockHandle stores a handle for the new value.
        LockHandle = null;
        SetLockHandle(value);
    }

    [SecurityCritical]
    internal static bool HasLockObject()
    {
        return GetLockObject() != null;
    }

    [SecurityCritical]
    internal static void EnterLockDepth()
    {
        // The first enter creates the lock object and zeroes the depth before the increment, so the
        // depth starts at 1. Each exit decrements it, and FreeLockHandle runs when it reaches 0.
        if (!HasLockObject())
        {
            // On the first enter, the lock object is created and the depth zeroed, so the
            // increment below leaves the depth at 1.
            SetCurrentHandle(new object());
            LockDepth = 0;
        }
        LockDepth = LockDepth + 1;
    }

    [SecurityCritical]
    internal static void ExitLockDepth()
    {
        LockDepth = LockDepth - 1;
        if (LockDepth == 0)
        {
            FreeLockHandle();
        }
    }

    [SecurityCritical]
    internal static void MonitorEnterLock()
    {
        // Expects GetLockObject to return an object. TryEnterLock and TryExitLock check for one
        // before calling.
        Monitor.Enter(GetLockObject());
    }

    [SecurityCritical]
    internal static void MonitorExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

    [SecurityCritical]
    internal static bool TryEnterLock()
    {
        // With no lock object this returns false at once without blocking. Otherwise it enters the
        // monitor and returns true.
        bool entered = false;
        if (HasLockObject())
        {
            MonitorEnterLock();
            entered = true;
        }
        return entered;
    }

    [SecurityCritical]
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (HasLockObject())
        {
            MonitorExitLock();
            exited = true;
        }
        return exited;
    }

    [SecurityCritical]
    internal static bool EnsureLockObject()
    {
        // Raises the depth, creating the lock object on first use, and reports whether the object
        // now exists. DecrementLockDepth undoes one raise.
        EnterLockDepth();
        return HasLockObject();
    }

    [SecurityCritical]
    internal static void DecrementLockDepth()
    {
        ExitLockDepth();
    }

    [SecurityCritical]
    internal static int _initatexit_m()
    {
        int result = 0;
        // Returns 0 when no lock object exists and 1 after the list is set up. The app-domain
        // variant below returns 1 either way.
        if (EnsureLockObject())
        {
            // 256 bytes hold 32 eight-byte entries, which matches __exit_list_size. Begin and end
            // both start at the same encoded address, so the list starts empty.
            IntPtr block = Marshal.AllocHGlobal(256);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32ul;
            result = 1;
        }
        return result;
    }

    [SecurityCritical]
    internal static int _initatexit_app_domain()
    {
        if (EnsureLockObject())
        {
            IntPtr block = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        return 1;
    }

    internal static ModuleHandle GetThisModuleHandle()
    {
        // Takes the module handle of the module that defines ThisModule, which is the module the
        // tokens below are resolved in.
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [SecurityCritical]
    internal static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        // Treats the function pointer's numeric value as a metadata token in this module. The
        // token is resolved to a method handle and then to that method's native entry point.
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)(nint)(void*)methodToken);
        IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}

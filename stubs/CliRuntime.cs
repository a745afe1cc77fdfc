// Stand-in for the C++/CLI runtime that loads and unloads a mixed-mode module: the load
// exceptions, the process-exit uninitializer, the native start-up state, and the fields and
// routines of Module1 that keep the per-process and app-domain exit lists and their lock.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    /// <summary>
    /// A handle word holding the message a failed load reports.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct LanguageSupport
    {
        private long _handle;
    }

    internal enum Progress
    {
        notStarted,
        started,
        finished
    }

    internal class ThisModule
    {
    }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; }
    }

    /// <summary>
    /// Calls the kept handlers, newest first, when the process exits.
    /// </summary>
    internal sealed class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

        private ModuleUninitializer()
        {
            // This stub subscribes only to ProcessExit. The C++/CLI runtime's uninitializer also
            // subscribes the same handler to DomainUnload.
            AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
        }

        internal void AddHandler(EventHandler handler)
        {
            handlers.Push(handler);
        }

        private void OnProcessExit(object sender, EventArgs e)
        {
            while (handlers.Count != 0)
            {
                handlers.Pop()(null, EventArgs.Empty);
            }
        }
    }
}

internal enum __scrt_native_startup_state
{
    uninitialized,
    initializing,
    initialized
}

internal unsafe partial class Module1
{
    internal static int ActiveDomainCount;
    internal static int ShutdownFlag;
    internal static int LoadedInstances;
    internal static int LockDepth;
    internal static bool IsInitialized;
    internal static bool AppDomainInitialized;
    internal static bool ProcessInitialized;
    internal static bool NativeExitPending;
    internal static bool NativeInitialized;
    internal static void* LockHandle;
    internal static CrtImplementationDetails.Progress ShutdownProgress;
    internal static CrtImplementationDetails.Progress PendingAtExitProgress;
    internal static CrtImplementationDetails.Progress CleanupProgress;
    internal static CrtImplementationDetails.Progress PendingTerminateProgress;
    internal static delegate*<void>* __onexitbegin_m;
    internal static delegate*<void>* __onexitend_m;
    internal static ulong __exit_list_size;
    internal static delegate*<void>* __onexitbegin_app_domain;
    internal static delegate*<void>* __onexitend_app_domain;
    internal static ulong __exit_list_size_app_domain;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

    internal static bool HasProcessStartup()
    {
        return true;
    }

    internal static bool HasNativeStartup()
    {
        return true;
    }

    internal static void InitializeDefaultDomain()
    {
        // Moves native start-up through initializing to initialized without running any native
        // initializers. The C++/CLI runtime runs the module's native static constructors at this
        // step.
        if (HasNativeStartup() && !NativeInitialized && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)
        {
            PendingTerminateProgress = CrtImplementationDetails.Progress.started;
            __scrt_current_native_startup_state = __scrt_native_startup_state.initializing;
            NativeExitPending = true;
            NativeInitialized = true;
            __scrt_current_native_startup_state = __scrt_native_startup_state.initialized;
            PendingTerminateProgress = CrtImplementationDetails.Progress.finished;
        }
        if (HasProcessStartup() && !ProcessInitialized)
        {
            PendingAtExitProgress = CrtImplementationDetails.Progress.started;
            _initatexit_m();
            RegisterAtExit();
            ProcessInitialized = true;
            PendingAtExitProgress = CrtImplementationDetails.Progress.finished;
        }
    }

    internal static void InitializeModule(CrtImplementationDetails.LanguageSupport* e)
    {
        if (IsStartupPending())
        {
            LoadDefaultDomain(e);
        }
        CleanupProgress = CrtImplementationDetails.Progress.started;
        _initatexit_app_domain();
        AppDomainInitialized = true;
        CleanupProgress = CrtImplementationDetails.Progress.finished;
        ActiveDomainCount = 1;
        IsInitialized = true;
        ShutdownProgress = CrtImplementationDetails.Progress.started;
        AddUninitializerHandler(OnProcessExitEvent);
        ShutdownProgress = CrtImplementationDetails.Progress.finished;
    }

    internal static void UninitializeDefaultDomain()
    {
        ExitCallbackHandler(null);
    }

    internal static int _atexit_m(delegate*<void> function)
    {
        // A full list doubles its block; the entries keep their order.
        if ((ulong)(__onexitend_m - __onexitbegin_m) == __exit_list_size)
        {
            __onexitbegin_m = (delegate*<void>*)Marshal.ReAllocHGlobal((IntPtr)__onexitbegin_m, (IntPtr)(long)(__exit_list_size * 2 * 8)).ToPointer();
            __onexitend_m = __onexitbegin_m + __exit_list_size;
            __exit_list_size = __exit_list_size * 2;
        }
        *__onexitend_m = function;
        __onexitend_m = __onexitend_m + 1;
        return 0;
    }

    internal static void _exit_callback()
    {
        RunExitList(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size);
    }

    internal static void _app_exit_callback()
    {
        RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
    }

    private static void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end, ref ulong size)
    {
        if (begin == null)
        {
            return;
        }
        for (delegate*<void>* entry = end - 1; entry >= begin; entry--)
        {
            (*entry)();
        }
        Marshal.FreeHGlobal((IntPtr)begin);
        begin = null;
        end = null;
        size = 0;
        DecrementLockDepth();
    }

    internal static void _cexit()
    {
        RunGlobalCleanup();
    }

    internal static void SetLockHandle(object value)
    {
        LockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static object GetLockObject()
    {
        if (LockHandle == null)
        {
            return null;
        }
        return GCHandle.FromIntPtr((IntPtr)LockHandle).Target;
    }

    internal static void FreeLockHandle()
    {
        GCHandle.FromIntPtr((IntPtr)LockHandle).Free();
        LockHandle = null;
    }
}

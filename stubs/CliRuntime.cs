// Stand-in for the C++/CLI runtime that loads and unloads a mixed-mode module: the load
// exceptions, the process-exit uninitializer, the native start-up state, and the fields and
// routines of Module1 that keep the per-process and app-domain exit lists and their lock.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace b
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
    internal static int ExitListCount;
    internal static int CrtStartupFlag;
    internal static int cms;
    internal static int ExitState;
    internal static bool InitCompleted;
    internal static bool cmp;
    internal static bool cmr;
    internal static bool cmu;
    internal static bool cmx;
    internal static void* ExitContext;
    internal static b.Progress ShutdownProgress;
    internal static b.Progress PendingAtExitProgress;
    internal static b.Progress CleanupProgress;
    internal static b.Progress PendingTerminateProgress;
    internal static delegate*<void>* coz;
    internal static delegate*<void>* cpd;
    internal static ulong cpa;
    internal static delegate*<void>* __onexitbegin_app_domain;
    internal static delegate*<void>* __onexitend_app_domain;
    internal static ulong __exit_list_size_app_domain;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

    internal static bool dvj()
    {
        return true;
    }

    internal static bool dvk()
    {
        return true;
    }

    internal static void dvn()
    {
        if (dvk() && !cmx && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)
        {
            PendingTerminateProgress = b.Progress.started;
            __scrt_current_native_startup_state = __scrt_native_startup_state.initializing;
            cmu = true;
            cmx = true;
            __scrt_current_native_startup_state = __scrt_native_startup_state.initialized;
            PendingTerminateProgress = b.Progress.finished;
        }
        if (dvj() && !cmr)
        {
            PendingAtExitProgress = b.Progress.started;
            _initatexit_m();
            RegisterAtExit();
            cmr = true;
            PendingAtExitProgress = b.Progress.finished;
        }
    }

    internal static void dwb(b.LanguageSupport* e)
    {
        if (ShouldRunCleanup())
        {
            FailLoadInDefaultDomain(e);
        }
        CleanupProgress = b.Progress.started;
        _initatexit_app_domain();
        cmp = true;
        CleanupProgress = b.Progress.finished;
        ExitListCount = 1;
        InitCompleted = true;
        ShutdownProgress = b.Progress.started;
        AddUninitializerHandler(OnProcessExitEvent);
        ShutdownProgress = b.Progress.finished;
    }

    internal static void dwe()
    {
        ExitCallbackHandler(null);
    }

    internal static int _atexit_m(delegate*<void> function)
    {
        // A full list doubles its block; the entries keep their order.
        if ((ulong)(cpd - coz) == cpa)
        {
            coz = (delegate*<void>*)Marshal.ReAllocHGlobal((IntPtr)coz, (IntPtr)(long)(cpa * 2 * 8)).ToPointer();
            cpd = coz + cpa;
            cpa = cpa * 2;
        }
        *cpd = function;
        cpd = cpd + 1;
        return 0;
    }

    internal static void _exit_callback()
    {
        RunExitList(ref coz, ref cpd, ref cpa);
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

    internal static void dwo(object value)
    {
        ExitContext = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static object dwp()
    {
        if (ExitContext == null)
        {
            return null;
        }
        return GCHandle.FromIntPtr((IntPtr)ExitContext).Target;
    }

    internal static void dwq()
    {
        GCHandle.FromIntPtr((IntPtr)ExitContext).Free();
        ExitContext = null;
    }
}

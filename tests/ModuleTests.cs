/*
 * These tests cover the module's global start-up and shutdown state: the exit function list, the
 * lock object and its depth count, the module object handle, and failed-load handling.
 * UnloadedModule snapshots every static non-public field of Module1, resets each one to its
 * default, and restores the snapshot on Dispose, so load and exit paths can run from scratch. The
 * exit callbacks append to the shared Calls list, which the tests then read to check the order and
 * number of calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace ScriptBridge.Tests
{
    /// <summary>
    /// The module's state is global: these tests run one at a time, and each that changes it
    /// starts from a module that was never loaded and puts the loaded one back when done.
    /// </summary>
    public unsafe class ModuleTests
    {
        /// <summary>
        /// Appended to by the callbacks below and cleared by UnloadedModule, which is why tests
        /// that read it must not overlap.
        /// </summary>
        private static readonly List<string> Calls = new List<string>();

        private sealed class UnloadedModule : IDisposable
        {
            private readonly Dictionary<FieldInfo, object> saved = new Dictionary<FieldInfo, object>();

            public UnloadedModule()
            {
                foreach (FieldInfo field in typeof(Module1).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                {
                    saved[field] = field.GetValue(null);
                    // Value-type fields get Activator.CreateInstance, their default value, and
                    // reference fields get null.
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
                Module1.__scrt_native_dllmain_reason = uint.MaxValue;
                Calls.Clear();
            }

            public void Dispose()
            {
                foreach (KeyValuePair<FieldInfo, object> pair in saved)
                {
                    // Writing the saved values back by reflection restores the loaded module,
                    // including its pointers, for the tests that follow.
                    pair.Key.SetValue(null, pair.Value);
                }
            }
        }

        private static void First()
        {
            Calls.Add("first");
        }

        private static void Tick()
        {
            Calls.Add("tick");
        }

        private static void Second()
        {
            Calls.Add("second");
        }

        private static void Throw()
        {
            throw new TimeoutException("cleanup failed");
        }

        /// <summary>
        /// Logs the element's address, so the order of destruction can be checked by address.
        /// </summary>
        private static void Destroy(void* element)
        {
            Calls.Add(((IntPtr)element).ToString());
        }

        [Fact]
        public void LoadingTheAssemblyStartedTheModule()
        {
            Assert.True(Module1.GetInitializedFlag());
            Assert.True(Module1.__onexitbegin_m != null);
            Assert.True(Module1.__onexitbegin_app_domain != null);
            Assert.True(Module1.HasLockObject());
            // The first exit-list entry must be RunGlobalCleanupAtExit, compared as function
            // pointer addresses.
            Assert.Equal((nint)(delegate*<void>)&Module1.RunGlobalCleanupAtExit, (nint)(*Module1.__onexitbegin_m));
            Assert.Equal(__scrt_native_startup_state.initialized, Module1.__scrt_current_native_startup_state);
            Assert.True(Module1.__scrt_is_safe_for_managed_code());
        }

        [Fact]
        public void TheExitPathRunsTheListNewestFirstAndOnlyOnce()
        {
            using (new UnloadedModule())
            {
                long* value = stackalloc long[1];
                *value = (long)GCHandle.ToIntPtr(GCHandle.Alloc("module object"));
                // The module object is a GCHandle stored as a long in this slot, and the exit path
                // is expected to free it and zero the slot.
                Module1.GlobalObject = value;
                Module1.LoadModule();
                Module1._atexit_m(&First);
                for (int index = 0; index < 32; index++)
                {
                    // With First and Second, the list holds 34 entries in all.
                    Module1._atexit_m(&Tick);
                }
                Module1._atexit_m(&Second);

                Module1.OnProcessExitEvent(null, EventArgs.Empty);
                Assert.Equal(34, Calls.Count);
                // The entries run newest first, so Second is the first call and First the last, at
                // index 33.
                Assert.Equal("second", Calls[0]);
                Assert.Equal("first", Calls[33]);
                // Besides running the list, exit frees the module object, drops both list pointers
                // and the lock, and resets the startup state.
                Assert.Equal(0, *value);
                Assert.True(Module1.__onexitbegin_m == null);
                Assert.True(Module1.__onexitbegin_app_domain == null);
                Assert.False(Module1.HasLockObject());
                Assert.Equal(__scrt_native_startup_state.uninitialized, Module1.__scrt_current_native_startup_state);

                Module1.OnProcessExitEvent(null, EventArgs.Empty);
                // A second exit event has nothing left to run, so the count stays at 34.
                Assert.Equal(34, Calls.Count);
            }
        }

        [Fact]
        public void RunGlobalCleanupReleasesTheModuleObjectOnce()
        {
            using (new UnloadedModule())
            {
                // With no module object set, cleanup has nothing to free and must not fail.
                Module1.RunGlobalCleanup();
                long* value = stackalloc long[1];
                *value = (long)GCHandle.ToIntPtr(GCHandle.Alloc("module object"));
                Module1.GlobalObject = value;
                Module1.RunGlobalCleanup();
                Assert.Equal(0, *value);
                Module1.RunGlobalCleanupFromTerminate(null);
                // Once the first cleanup has zeroed the slot, the terminate and at-exit variants
                // leave it at zero.
                Module1.RunGlobalCleanupAtExit();
                Assert.Equal(0, *value);
            }
        }

        [Fact]
        public void AFailedLoadThrowsWithTheStoredMessageAndTheCause()
        {
            using (new UnloadedModule())
            {
                CrtImplementationDetails.LanguageSupport* support = stackalloc CrtImplementationDetails.LanguageSupport[1];
                // The support block is set up before LoadModuleWithHandling and released with
                // FreeLanguageSupport at the end.
                Module1.InitLanguageSupport(support);
                // A lock handle that is no live handle makes the start-up fail.
                Module1.LockHandle = (void*)1;
                var failed = Assert.Throws<CrtImplementationDetails.ModuleLoadException>(() => Module1.LoadModuleWithHandling(support));
                Assert.Equal("The C++ module failed to load while attempting to initialize the default appdomain.\n", failed.Message);
                Assert.IsType<NullReferenceException>(failed.InnerException);
                Assert.Equal(0, Module1.LoadedInstances);
                // After the failure no instance counts as loaded and native state is not marked
                // initialized.
                Assert.False(Module1.NativeInitialized);

                // When the clean-up fails too, both exceptions are kept.
                var list = (delegate*<void>*)Marshal.AllocHGlobal(8);
                *list = &Throw;
                Module1.__onexitbegin_app_domain = list;
                // Begin and end bound a list of exactly one entry, which throws when it runs.
                Module1.__onexitend_app_domain = list + 1;
                var nested = Assert.Throws<CrtImplementationDetails.ModuleLoadExceptionHandlerException>(() => Module1.LoadModuleWithHandling(support));
                Assert.IsType<NullReferenceException>(nested.InnerException);
                // InnerException keeps the load failure and NestedException keeps the failure from
                // the clean-up.
                Assert.IsType<TimeoutException>(nested.NestedException);
                Marshal.FreeHGlobal((IntPtr)list);
                Module1.FreeLanguageSupport(support);
            }
        }

        [Fact]
        public void TheLockIsMadeOnFirstEntryAndFreedWhenTheDepthReturnsToZero()
        {
            using (new UnloadedModule())
            {
                Assert.False(Module1.TryEnterLock());
                // Before EnsureLockObject there is no lock, so entering fails and the current
                // handle target is null.
                Assert.Null(Module1.GetCurrentHandleTarget());
                Assert.True(Module1.EnsureLockObject());
                // Both calls succeed, and each one raises the depth, so two decrements are needed
                // before the lock is freed.
                Assert.True(Module1.EnsureLockObject());
                // The current target is a GCHandle whose Target is the object that Monitor locks.
                object lockObject = ((GCHandle)Module1.GetCurrentHandleTarget()).Target;
                Assert.True(Module1.TryEnterLock());
                Assert.True(Monitor.IsEntered(lockObject));
                Assert.True(Module1.TryExitLock());
                Assert.False(Monitor.IsEntered(lockObject));
                Module1.DecrementLockDepth();
                // Depth goes from 2 to 1 and the lock object stays.
                Assert.True(Module1.HasLockObject());
                Module1.DecrementLockDepth();
                // Depth goes from 1 to 0 and the lock object is freed, so exiting now fails.
                Assert.False(Module1.HasLockObject());
                Assert.False(Module1.TryExitLock());
            }
        }

        [Fact]
        public void ArrayDestructionRunsLastElementFirst()
        {
            Calls.Clear();
            byte* elements = stackalloc byte[48];
            // Three 16-byte elements fill 48 bytes and are destroyed from the last, at +32, back
            // to the first, at +0.
            Module1.__ehvec_dtor(elements, 16, 3, &Destroy);
            Assert.Equal(new[] { (IntPtr)(elements + 32), (IntPtr)(elements + 16), (IntPtr)elements }, Calls.ConvertAll(IntPtr.Parse));
        }

        [Fact]
        public void AMethodTokenResolvesToAPointerThatCallsIt()
        {
            int token = typeof(Module1).GetMethod("MaxLongValue", BindingFlags.Static | BindingFlags.NonPublic).MetadataToken;
            // The metadata token of MaxLongValue resolves to a callable pointer, and calling it
            // returns long.MaxValue.
            var method = (delegate*<long>)Module1.ResolveMethodPointer((delegate*<void*>)(nint)token);
            Assert.Equal(long.MaxValue, method());
        }
    }
}

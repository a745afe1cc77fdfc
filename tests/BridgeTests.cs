/*
 * These xUnit tests drive the bridge from managed code. The event bridge forwards WebClient's
 * OpenReadCompleted to a named receiver method until that handler is removed. The delegate bridge
 * fills a Func property with a receiver method chosen by its parameter types. Type lookup by name
 * ignores case. The reflection queries read GC handles stored in 8-byte slots, which AllocGcHandle
 * writes into a local long and the Release routines must set back to 0. The last test checks that
 * Dispose frees a held block once and that a second call does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace ScriptBridge.Tests
{
    public class ReadReceiver : netScriptDelegateEventTarget
    {
        public readonly List<string> Texts = new List<string>();
        public readonly AutoResetEvent Completed = new AutoResetEvent(false);
        /// <summary>
        /// Error keeps the error of a failed read; ResultError keeps whatever was thrown when
        /// Result was touched after that failure.
        /// </summary>
        public Exception Error;
        public Exception ResultError;

        public void OnRead(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Error = e.Error;
                try
                {
                    // On a failed read, reading Result throws. The missing-file test expects a
                    // TargetInvocationException that wraps the same error.
                    e.Result.Dispose();
                }
                catch (Exception ex)
                {
                    ResultError = ex;
                }
            }
            else
            {
                using (var reader = new StreamReader(e.Result))
                {
                    Texts.Add(reader.ReadToEnd());
                }
            }
            // Set on both branches, so a test waiting for completion also wakes on a failed read.
            Completed.Set();
        }
    }

    public class Measured
    {
        public Func<string, int> Measure { get; set; }
    }

    public class MeasureReceiver : netScriptDelegateFunctionTarget
    {
        public readonly List<string> Seen = new List<string>();

        public int Twice(string text)
        {
            Seen.Add(text);
            return text.Length * 2;
        }

        /// <summary>
        /// This overload and Other return -1, so a wrong binding shows up as -1 instead of twice
        /// the length.
        /// </summary>
        public int Twice(object text)
        {
            return -1;
        }

        public int Other(int number)
        {
            return -1;
        }
    }

    public class Outer
    {
        public class Inner
        {
            public class Deepest
            {
            }
        }

        /// <summary>
        /// Private, so the recursive lookup must skip it and the visibility queries must report it
        /// as hidden.
        /// </summary>
        private class Hidden
        {
        }
    }

    public unsafe class BridgeTests
    {
        [Fact]
        public void EventBridgeDeliversTheReadUntilRemoved()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "bridged text");
            var receiver = new ReadReceiver();
            using (var client = new WebClient())
            {
                Module1.connectNetEventExec(client, "OpenReadCompleted", receiver, "OnRead");
                client.OpenReadAsync(new Uri(path));
                // Ten seconds at most, so a lost event fails the test instead of hanging it.
                Assert.True(receiver.Completed.WaitOne(10000));
                Assert.Equal(new[] { "bridged text" }, receiver.Texts);

                // The first removal reports true. The second reports false, because nothing is
                // left hooked.
                Assert.True(receiver.RemoveEventHandler());
                Assert.False(receiver.RemoveEventHandler());
                var done = new ManualResetEventSlim();
                // A plain handler confirms that the second read finishes; it disposes Result to
                // release the file.
                client.OpenReadCompleted += (sender, e) => { e.Result.Dispose(); done.Set(); };
                client.OpenReadAsync(new Uri(path));
                Assert.True(done.Wait(10000));
                // Still one entry, so the receiver got nothing after removal.
                Assert.Single(receiver.Texts);
            }
            File.Delete(path);
        }

        [Fact]
        public void EventBridgeHandsAMissingFileBackAsTheError()
        {
            var receiver = new ReadReceiver();
            using (var client = new WebClient())
            {
                Module1.connectNetEventExec(client, "OpenReadCompleted", receiver, "OnRead");
                // A fresh GUID makes a file name that does not exist, so the read fails.
                client.OpenReadAsync(new Uri(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".missing")));
                Assert.True(receiver.Completed.WaitOne(10000));
            }
            Assert.IsType<WebException>(receiver.Error);
            var thrown = Assert.IsType<TargetInvocationException>(receiver.ResultError);
            Assert.Same(receiver.Error, thrown.InnerException);
            Assert.Empty(receiver.Texts);
        }

        [Fact]
        public void EventBridgeFailsOnAnUnknownEventName()
        {
            using (var client = new WebClient())
            {
                // An event name that is not found ends in NullReferenceException.
                Assert.Throws<NullReferenceException>(() => Module1.connectNetEventExec(client, "NoSuchEvent", new ReadReceiver(), "OnRead"));
            }
        }

        [Fact]
        public void DelegateBridgeBindsTheMethodWithThePropertysParameters()
        {
            var sender = new Measured();
            var receiver = new MeasureReceiver();
            Module1.connectNetDelegateExec(sender, "Measure", receiver, "Twice");
            // Twice(string) is picked to match Func<string, int>: "abcde" gives 5 * 2 = 10.
            Assert.Equal(10, sender.Measure("abcde"));
            Assert.Equal(new[] { "abcde" }, receiver.Seen);

            // Other takes no string, so nothing is bound and the property stays empty.
            var unbound = new Measured();
            Assert.Throws<ArgumentNullException>(() => Module1.connectNetDelegateExec(unbound, "Measure", receiver, "Other"));
            Assert.Null(unbound.Measure);
        }

        [Fact]
        public void TypeLookupIgnoresCaseAndSearchesEveryLoadedAssembly()
        {
            Assert.Equal(typeof(StringBuilder), Module1.GetTypeByName("system.text.stringbuilder"));
            // The test assembly itself is searched, and an all-uppercase name still matches.
            Assert.Equal(typeof(BridgeTests), Module1.GetTypeByName("SCRIPTBRIDGE.TESTS.BRIDGETESTS"));
            Assert.Null(Module1.GetTypeByName("No.Such.Type"));
        }

        [Fact]
        public void RecursiveLookupFindsPublicNestedTypesOnly()
        {
            // Nested types are named with '+' between levels, and the lowercase form still
            // matches.
            Assert.Equal(typeof(Outer.Inner.Deepest), Module1.GetTypeByNameRecursive(typeof(Outer), "scriptbridge.tests.outer+inner+deepest"));
            Assert.Null(Module1.GetTypeByNameRecursive(typeof(Outer), "ScriptBridge.Tests.Outer+Hidden"));
        }

        /// <summary>
        /// The handle lives in a local long. The check for 0 after ReleaseType confirms that
        /// release clears the slot.
        /// </summary>
        private static bool Query(Type type, delegate*<cli_system_type*, bool> query)
        {
            long slot = 0;
            Module1.AllocGcHandle((TypeHandle*)&slot, type);
            bool answer = query((cli_system_type*)&slot);
            Module1.ReleaseType((cli_system_type*)&slot);
            Assert.Equal(0, slot);
            return answer;
        }

        [Fact]
        public void TypeQueriesOverASlotAnswerAsReflectionDoes()
        {
            Type hidden = typeof(Outer).GetNestedType("Hidden", BindingFlags.NonPublic);
            Assert.True(Query(typeof(Stream), &Module1.TypeIsAbstract));
            Assert.False(Query(typeof(MemoryStream), &Module1.TypeIsAbstract));
            Assert.True(Query(typeof(List<int>), &Module1.TypeIsGeneric));
            Assert.True(Query(typeof(int[]), &Module1.TypeIsArray));
            Assert.True(Query(typeof(int).MakeByRefType(), &Module1.TypeIsByRef));
            Assert.True(Query(typeof(int).MakePointerType(), &Module1.TypeIsPointer));
            Assert.True(Query(typeof(DayOfWeek), &Module1.TypeIsEnum));
            // Module1 is internal, so it is not public.
            Assert.True(Query(typeof(Module1), &Module1.TypeIsNotPublic));
            Assert.True(Query(hidden, &Module1.TypeIsNestedPrivate));
            Assert.True(Query(hidden, &Module1.TypeIsNested));
            Assert.False(Query(hidden, &Module1.TypeIsVisible));
            // Reflection does not report a nested public type as IsPublic. So TypeIsNonPublic
            // holds for Outer.Inner, and TypeIsPublicOrNestedPublic also holds.
            Assert.True(Query(typeof(Outer.Inner), &Module1.TypeIsNonPublic));
            Assert.True(Query(typeof(Outer.Inner), &Module1.TypeIsPublicOrNestedPublic));
            Assert.False(Query(hidden, &Module1.TypeIsPublicOrNestedPublic));
        }

        [Fact]
        public void MethodAndAssemblyQueriesOverASlot()
        {
            long slot = 0;
            // Math.Abs(int) is public and static. The same slot is then freed and reused for each
            // handle that follows.
            Module1.AllocGcHandle((MethodBaseHandle*)&slot, typeof(Math).GetMethod("Abs", new[] { typeof(int) }));
            Assert.True(Module1.MethodIsStatic((cli_system_reflection_methodbase*)&slot));
            Assert.True(Module1.MethodIsPublic((cli_system_reflection_methodbase*)&slot));
            Assert.False(Module1.MethodIsPrivate((cli_system_reflection_methodbase*)&slot));
            Module1.FreeMethodBaseHandle((MethodBaseHandle*)&slot);
            // Query is the private static helper of this class.
            Module1.AllocGcHandle((MethodBaseHandle*)&slot, typeof(BridgeTests).GetMethod("Query", BindingFlags.NonPublic | BindingFlags.Static));
            Assert.True(Module1.MethodIsPrivate((cli_system_reflection_methodbase*)&slot));
            Assert.False(Module1.MethodIsPublic((cli_system_reflection_methodbase*)&slot));
            Module1.FreeMethodBaseHandle((MethodBaseHandle*)&slot);

            // A property getter is a method, not a property member.
            Module1.AllocGcHandle((MethodInfoHandle*)&slot, typeof(Measured).GetProperty("Measure").GetGetMethod());
            Assert.True(Module1.IsMethodMember((cli_system_reflection_methodinfo*)&slot));
            Assert.False(Module1.IsPropertyMember((cli_system_reflection_methodinfo*)&slot));
            Module1.FreeMethodInfoHandle((MethodInfoHandle*)&slot);

            Module1.AllocGcHandle((AssemblyHandle*)&slot, typeof(object).Assembly);
            // GetAssembly must give back the very Assembly object that was stored.
            Assert.Same(typeof(object).Assembly, Module1.GetAssembly((AssemblyHandle*)&slot));
            Module1.ReleaseAssembly((cli_system_reflection_assembly*)&slot);
            Assert.Equal(0, slot);
        }

        /// <summary>
        /// Reflection returns pointer fields boxed; Pointer.Unbox gives the raw address for a null
        /// check.
        /// </summary>
        private static void* BoxedPointer(object owner, string name)
        {
            return Pointer.Unbox(owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner));
        }

        /// <summary>
        /// Puts a fresh 16-byte block in the private pointer field, so Dispose has something to
        /// free.
        /// </summary>
        private static void SetBlock(object owner, string name)
        {
            FieldInfo field = owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            field.SetValue(owner, Pointer.Box(Module1.@new(16), field.FieldType));
        }

        [Fact]
        public void DisposeFreesTheHeldBlockOnceAndTwiceIsHarmless()
        {
            var target = new netScriptDelegateEventTarget();
            SetBlock(target, "target");
            target.Dispose();
            // The field is null after the first Dispose, so the second call has no block to free
            // again.
            Assert.True(BoxedPointer(target, "target") == null);
            target.Dispose();

            // The same check runs for the wrapper's track field.
            var wrapper = new ZalroRioNetObjecScriptWrapper();
            SetBlock(wrapper, "track");
            wrapper.Dispose();
            Assert.True(BoxedPointer(wrapper, "track") == null);
            wrapper.Dispose();
        }
    }
}

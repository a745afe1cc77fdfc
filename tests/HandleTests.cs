/*
 * These tests exercise the module's GC-handle helpers by treating plain longs and stack arrays as
 * the native slots those helpers manage. Each test allocates a handle into a slot, copies it,
 * frees it, and reads the target back through a typed accessor. One long is reused under several
 * pointer casts, which works only because each handle is freed, and so zeroed, before the next one
 * is allocated. The vector tests read three longs as begin, end and capacity pointers. The last
 * test checks the order in which a marshal_context disposes the entries on its clean-up list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using msclr.interop;
using Xunit;

namespace ScriptBridge.Tests
{
    /// <summary>
    /// Appends its Name to the shared Log each time Dispose runs, so a test can read off which
    /// probes were disposed and in what order.
    /// </summary>
    public class DisposeProbe : IDisposable
    {
        public readonly List<string> Log;
        public readonly string Name;

        public DisposeProbe(List<string> log, string name)
        {
            Log = log;
            Name = name;
        }

        public void Dispose()
        {
            Log.Add(Name);
        }
    }

    public unsafe class HandleTests
    {
        [Fact]
        public void ACopiedHandleOutlivesTheFreedOriginal()
        {
            long original = 0, copy = 0;
            Module1.AllocGcHandle((adm*)&original, (ValueType)42);
            Module1.CopyGcHandle((adm*)&copy, (adm*)&original);
            // A copy is a separate handle, so the two slot values differ even though both refer to
            // the same target.
            Assert.NotEqual(original, copy);
            Module1.FreeGcHandle((adm*)&original);
            // Freeing zeroes the slot, which is how a freed slot is told apart from a live one.
            Assert.Equal(0, original);
            // The copy still yields the boxed 42 after the original is gone, so the two handles
            // are independent of each other.
            Assert.Equal(42, Module1.GetValueType((adm*)&copy));
            Module1.FreeGcHandle((adm*)&copy);

            var list = new List<int> { 1 };
            // Both slots can be reused for an enumerable because the frees above left them zero.
            Module1.AllocGcHandle((EnumerableHandle*)&original, list);
            Module1.CopyGcHandle((EnumerableHandle*)&copy, (EnumerableHandle*)&original);
            Module1.FreeGcHandle((EnumerableHandle*)&original);
            // Assert.Same shows that the handle keeps the list reference itself, not a copy of the
            // list.
            Assert.Same(list, Module1.GetEnumerable((EnumerableHandle*)&copy));
            Module1.FreeGcHandle((EnumerableHandle*)&copy);
        }

        [Fact]
        public void CopyEnumeratorSharesOneEnumeratorAndItsPosition()
        {
            long source = 0, shared = 0;
            Module1.AllocGcHandle((EnumeratorHandle*)&source, new List<string> { "first", "second" }.GetEnumerator());
            // The destination starts as a live handle with no target, and CopyEnumerator then
            // fills it.
            Module1.AllocNullHandle((EnumeratorHandle*)&shared);
            Module1.CopyEnumerator((EnumeratorHandle*)&shared, (EnumeratorHandle*)&source);
            // One MoveNext through each slot leaves the source on "second", so both calls advanced
            // the same enumerator; independent copies would each still stand on "first".
            Assert.True(Module1.GetEnumerator((EnumeratorHandle*)&source).MoveNext());
            Assert.True(Module1.GetEnumerator((EnumeratorHandle*)&shared).MoveNext());
            Assert.Equal("second", Module1.PeekEnumerator((EnumeratorHandle*)&source).Current);
            Module1.FreeGcHandle((EnumeratorHandle*)&source);
            Module1.FreeGcHandle((EnumeratorHandle*)&shared);
        }

        [Fact]
        public void ANullHandleTakesItsTargetFromSet()
        {
            long slot = 0;
            var items = new object[] { "a", 1 };
            // AllocNullHandle makes a live handle whose target is null, as the next assertion
            // checks.
            Module1.AllocNullHandle((ObjectArrayHandle*)&slot);
            Assert.Null(Module1.GetObjectArray((ObjectArrayHandle*)&slot));
            Module1.SetObjectArray((ObjectArrayHandle*)&slot, items);
            // SetObjectArray replaces the target inside the existing handle, and reading it back
            // yields the very same array.
            Assert.Same(items, Module1.GetObjectArrayHandle((ObjectArrayHandle*)&slot));
            Module1.FreeGcHandle((ObjectArrayHandle*)&slot);

            var modifier = new ParameterModifier(2);
            // ParameterModifier is a struct, so the true flag on the second parameter is what the
            // round trip through the handle must preserve.
            modifier[1] = true;
            Module1.AllocNullHandle((ParameterModifierHandle*)&slot);
            Module1.SetParameterModifier((ParameterModifierHandle*)&slot, modifier);
            Assert.True(Module1.GetParameterModifier((ParameterModifierHandle*)&slot)[1]);
            Module1.FreeGcHandle((ParameterModifierHandle*)&slot);

            Module1.AllocNullHandle((ObjectHandle*)&slot);
            Module1.SetTarget((ObjectHandle*)&slot, items);
            Assert.Same(items, Module1.GetTargetObject((ObjectHandle*)&slot));
            // Object handles are released through FreeObjectHandle.
            Module1.FreeObjectHandle((ObjectHandle*)&slot);
        }

        [Fact]
        public void HandleVectorsGrowKeepTheirHandlesAndReset()
        {
            // The three zero longs form an empty vector of eight-byte handle elements: begin, end
            // and capacity.
            long* vector = stackalloc long[3] { 0, 0, 0 };
            long text = 0;
            foreach (string value in new[] { "one", "two", "three" })
            {
                Module1.AllocGcHandle((StringHandle*)&text, value);
                Module1.PushBack((std.StringHandleVector*)vector, (StringHandle*)&text);
                // The handle is freed right after PushBack, so the vector must hold its own
                // handle, as the reads below confirm.
                Module1.FreeGcHandle((StringHandle*)&text);
            }
            // (end - begin) / 8 counts 3 elements, and (capacity - begin) / 8 gives room for 4
            // after three pushes.
            Assert.Equal(3, (vector[1] - vector[0]) / 8);
            Assert.Equal(4, (vector[2] - vector[0]) / 8);
            Assert.Equal("one", Module1.GetString(Module1.ElementPointer8((std.StringHandleVector*)vector, 0)));
            Assert.Equal("three", Module1.GetString(Module1.ElementPointer8((std.StringHandleVector*)vector, 2)));
            // ResetBuffer zeroes all three words, which leaves the storage ready for reuse as an
            // empty type-handle vector.
            Module1.ResetBuffer((std.StringHandleVector*)vector);
            Assert.Equal(new long[] { 0, 0, 0 }, new[] { vector[0], vector[1], vector[2] });

            long type = 0;
            Module1.AllocGcHandle((TypeHandle*)&type, typeof(string));
            Module1.PushBack((std.TypeHandleVector*)vector, (TypeHandle*)&type);
            // Pushing the same type handle twice gives two elements, each holding its own handle.
            Module1.PushBack((std.TypeHandleVector*)vector, (TypeHandle*)&type);
            Module1.FreeTypeHandle((TypeHandle*)&type);
            // One TypeHandle past begin is the second element, which still resolves to string
            // after the original handle has been freed.
            Assert.Equal(typeof(string), Module1.GetRuntimeType((TypeHandle*)vector[0] + 1));
            Module1.DestroyIm((std.im*)vector);
            // After DestroyIm the end word reads zero.
            Assert.Equal(0, vector[1]);
        }

        [Fact]
        public void MarshaledTextReadsBackAndTheContextDisposesItsList()
        {
            var log = new List<string>();
            var context = new marshal_context();
            ushort* text;
            // The marshaler writes into text a pointer to a UTF-16 copy of the string, and the
            // context's list owns that copy.
            context._clean_up_list.AddLast(new UnicodeStringMarshaler(&text, "h\u00e9llo"));
            context._clean_up_list.AddLast(new DisposeProbe(log, "first"));
            // The plain string entry is not IDisposable, and disposing the context throws no
            // exception for it and adds nothing to the log.
            context._clean_up_list.AddLast("not disposable");
            context._clean_up_list.AddLast(new DisposeProbe(log, "second"));
            // The text is read before the context is disposed, while the list still owns it.
            Assert.Equal("h\u00e9llo", new string((char*)text));
            context.Dispose();
            Assert.Equal(new[] { "first", "second" }, log);
            // A second Dispose must not throw.
            context.Dispose();
        }
    }
}

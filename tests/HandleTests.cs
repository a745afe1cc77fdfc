using System;
using System.Collections.Generic;
using System.Reflection;
using msclr.interop;
using Xunit;

namespace ScriptBridge.Tests
{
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
            Assert.NotEqual(original, copy);
            Module1.FreeGcHandle((adm*)&original);
            Assert.Equal(0, original);
            Assert.Equal(42, Module1.GetValueType((adm*)&copy));
            Module1.FreeGcHandle((adm*)&copy);

            var list = new List<int> { 1 };
            Module1.AllocGcHandle((EnumerableHandle*)&original, list);
            Module1.CopyGcHandle((EnumerableHandle*)&copy, (EnumerableHandle*)&original);
            Module1.FreeGcHandle((EnumerableHandle*)&original);
            Assert.Same(list, Module1.GetEnumerable((EnumerableHandle*)&copy));
            Module1.FreeGcHandle((EnumerableHandle*)&copy);
        }

        [Fact]
        public void CopyEnumeratorSharesOneEnumeratorAndItsPosition()
        {
            long source = 0, shared = 0;
            Module1.AllocGcHandle((aec*)&source, new List<string> { "first", "second" }.GetEnumerator());
            Module1.AllocNullHandle((aec*)&shared);
            Module1.CopyEnumerator((aec*)&shared, (aec*)&source);
            Assert.True(Module1.GetEnumerator((aec*)&source).MoveNext());
            Assert.True(Module1.GetEnumerator((aec*)&shared).MoveNext());
            Assert.Equal("second", Module1.PeekEnumerator((aec*)&source).Current);
            Module1.FreeGcHandle((aec*)&source);
            Module1.FreeGcHandle((aec*)&shared);
        }

        [Fact]
        public void ANullHandleTakesItsTargetFromSet()
        {
            long slot = 0;
            var items = new object[] { "a", 1 };
            Module1.AllocNullHandle((AdvItem*)&slot);
            Assert.Null(Module1.GetObjectArray((AdvItem*)&slot));
            Module1.SetObjectArray((AdvItem*)&slot, items);
            Assert.Same(items, Module1.GetObjectArrayHandle((AdvItem*)&slot));
            Module1.FreeGcHandle((AdvItem*)&slot);

            var modifier = new ParameterModifier(2);
            modifier[1] = true;
            Module1.AllocNullHandle((aea*)&slot);
            Module1.SetParameterModifier((aea*)&slot, modifier);
            Assert.True(Module1.GetParameterModifier((aea*)&slot)[1]);
            Module1.FreeGcHandle((aea*)&slot);

            Module1.AllocNullHandle((GcHandleGt*)&slot);
            Module1.SetTarget((GcHandleGt*)&slot, items);
            Assert.Same(items, Module1.GetTargetObject((GcHandleGt*)&slot));
            Module1.FreeGcHandleGt((GcHandleGt*)&slot);
        }

        [Fact]
        public void HandleVectorsGrowKeepTheirHandlesAndReset()
        {
            long* vector = stackalloc long[3] { 0, 0, 0 };
            long text = 0;
            foreach (string value in new[] { "one", "two", "three" })
            {
                Module1.AllocGcHandle((ObjectRef*)&text, value);
                Module1.SetElementPointer((std.AerAllocatorBase*)vector, (ObjectRef*)&text);
                Module1.FreeGcHandle((ObjectRef*)&text);
            }
            Assert.Equal(3, (vector[1] - vector[0]) / 8);
            Assert.Equal(4, (vector[2] - vector[0]) / 8);
            Assert.Equal("one", Module1.GetString(Module1.ElementPointer8((std.AerAllocatorBase*)vector, 0)));
            Assert.Equal("three", Module1.GetString(Module1.ElementPointer8((std.AerAllocatorBase*)vector, 2)));
            Module1.ResetBuffer((std.AerAllocatorBase*)vector);
            Assert.Equal(new long[] { 0, 0, 0 }, new[] { vector[0], vector[1], vector[2] });

            long type = 0;
            Module1.AllocGcHandle((GcHandleGx*)&type, typeof(string));
            Module1.AssignValue((std.GxAllocatorBase*)vector, (GcHandleGx*)&type);
            Module1.AssignValue((std.GxAllocatorBase*)vector, (GcHandleGx*)&type);
            Module1.FreeGcHandleGx((GcHandleGx*)&type);
            Assert.Equal(typeof(string), Module1.GetRuntimeType((GcHandleGx*)vector[0] + 1));
            Module1.DestroyIm((std.im*)vector);
            Assert.Equal(0, vector[1]);
        }

        [Fact]
        public void MarshaledTextReadsBackAndTheContextDisposesItsList()
        {
            var log = new List<string>();
            var context = new marshal_context();
            ushort* text;
            context._clean_up_list.AddLast(new UnicodeStringMarshaler(&text, "h\u00e9llo"));
            context._clean_up_list.AddLast(new DisposeProbe(log, "first"));
            context._clean_up_list.AddLast("not disposable");
            context._clean_up_list.AddLast(new DisposeProbe(log, "second"));
            Assert.Equal("h\u00e9llo", new string((char*)text));
            context.Dispose();
            Assert.Equal(new[] { "first", "second" }, log);
            context.Dispose();
        }
    }
}

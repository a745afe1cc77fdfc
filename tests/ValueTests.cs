/*
 * These tests cover the copy, destroy and release routines of the module's value types, each laid
 * out in stack longs whose first word is an object handle. Handle allocates a handle and returns
 * the slot's value, and Target reads the object behind a slot. A typical test copies a value,
 * releases the original, often twice, and checks that the copy still resolves to the same target.
 * Released slots must read zero, and null destinations and zero handles must cause no failure.
 */
using System;
using Xunit;

namespace ScriptBridge.Tests
{
    public unsafe class ValueTests
    {
        private static long Handle(object target)
        {
            long slot = 0;
            Module1.AllocGcHandle((ObjectHandle*)&slot, target);
            return slot;
        }

        private static object Target(void* value)
        {
            return Module1.GetTargetObject((ObjectHandle*)value);
        }

        [Fact]
        public void ACopiedRuntimeObjectKeepsItsTargetAfterTheOriginalIsReleased()
        {
            var target = new object();
            // Four words: a handle followed by three plain words, which must be copied unchanged.
            long* original = stackalloc long[4] { Handle(target), 1, 2, 3 };
            long* copy = stackalloc long[4];
            scriptRuntimeObjectC.CopyFrom((scriptRuntimeObjectC*)copy, (scriptRuntimeObjectC*)original);
            // With a null destination CopyFrom must do nothing.
            scriptRuntimeObjectC.CopyFrom(null, (scriptRuntimeObjectC*)original);
            scriptRuntimeObjectC.Release((scriptRuntimeObjectC*)original);
            Assert.Equal(0, original[0]);
            // The first Release zeroed the handle word, so the second one finds nothing to free.
            scriptRuntimeObjectC.Release((scriptRuntimeObjectC*)original);
            Assert.Same(target, Target(copy));
            Assert.Equal(new long[] { 1, 2, 3 }, new[] { copy[1], copy[2], copy[3] });
            scriptRuntimeObjectC.Release((scriptRuntimeObjectC*)copy);

            long* empty = stackalloc long[4] { 0, 1, 2, 3 };
            copy[0] = -1;
            scriptRuntimeObjectC.CopyFrom((scriptRuntimeObjectC*)copy, (scriptRuntimeObjectC*)empty);
            // Copying from a value with a zero handle writes zero over the destination's -1.
            Assert.Equal(0, copy[0]);
        }

        [Fact]
        public void TheEightByteValuesCopyAndDestroyTheirHandles()
        {
            var target = new object();
            long original = Handle(target), copy = 0;
            // QString is a single eight-byte handle, and the copy takes its own handle.
            QString.CopyFrom((QString*)&copy, (QString*)&original);
            QString.CopyFrom(null, (QString*)&original);
            QString.Destroy((QString*)&original);
            QString.Destroy((QString*)&original);
            Assert.Same(target, Target(&copy));

            // Copies back into original, which the destroys above left at zero.
            scriptStringC.CopyFrom((scriptStringC*)&original, (scriptStringC*)&copy);
            scriptStringC.Destroy((scriptStringC*)&copy);
            scriptStringC.Destroy((scriptStringC*)&copy);
            Assert.Same(target, Target(&original));

            std.NativeValueWrapper.CopyFrom((std.NativeValueWrapper*)&copy, (std.NativeValueWrapper*)&original);
            mzComVariantC.ClearVariant((mzComVariantC*)&original);
            // ClearVariant zeroes the slot, so clearing it a second time is harmless.
            mzComVariantC.ClearVariant((mzComVariantC*)&original);
            Assert.Equal(0, original);
            Assert.Same(target, Target(&copy));
            Module1.ReleaseQString((std.QStringValue*)&copy);
            // ReleaseQString frees the copy's handle and zeroes the slot.
            Assert.Equal(0, copy);
        }

        [Fact]
        public void ThePathCopiesItsHandleAndTheBytesAfterIt()
        {
            var target = new object();
            // A path is six words: a handle followed by five words that must be copied as they
            // are.
            long* path = stackalloc long[6] { Handle(target), 1, 2, 3, 4, 5 };
            long* copy = stackalloc long[6];
            std.filesystem.path.CopyFrom((std.filesystem.path*)copy, (std.filesystem.path*)path);
            std.filesystem.path.Destroy((std.filesystem.path*)path);
            std.filesystem.path.Destroy((std.filesystem.path*)path);
            Assert.Same(target, Target(copy));
            Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, new[] { copy[1], copy[2], copy[3], copy[4], copy[5] });
            std.filesystem.path.Destroy((std.filesystem.path*)copy);
        }

        [Fact]
        public void EachReleaseRoutineFreesItsHandleOnce()
        {
            long* slot = stackalloc long[2];
            slot[0] = Handle(new InvalidOperationException());
            std.exception_ptr.Destroy((std.exception_ptr*)slot);
            // A second release routine on the same slot finds zero and frees nothing.
            Module1.DestroyExceptionPtr((std.exception_ptr*)slot);
            Assert.Equal(0, slot[0]);

            slot[0] = Handle("value");
            Module1.CastAdyToAeq((AdyValue*)slot);
            // CastAdyToAeq releases the handle, and calling it twice must not fail.
            Module1.CastAdyToAeq((AdyValue*)slot);
            Assert.Equal(0, slot[0]);
            slot[0] = Handle("value");
            Module1.ReleaseAeb((std.aeb*)slot);
            Module1.ReleaseAeb((std.aeb*)slot);
            Assert.Equal(0, slot[0]);
            slot[0] = Handle(5);
            Module1.ReleaseAee((aee*)slot);
            Assert.Equal(0, slot[0]);
        }

        [Fact]
        public void DestroyWithFlagsDestroysAlwaysAndFreesOnBitOne()
        {
            // Flag values 1 and 5 have the low bit set, which frees the block after destroying it,
            // while 0 only destroys it, so the test deletes that block itself.
            foreach (uint flags in new uint[] { 0, 1, 5 })
            {
                var value = (scriptObjectDocumentationS*)Module1.@new(24);
                *(long*)value = Handle("doc");
                // The same pointer comes back whatever the flags.
                Assert.True(Module1.DestroyWithFlags(value, flags) == value);
                if (flags == 0)
                {
                    Assert.Equal(0, *(long*)value);
                    Module1.delete(value);
                }
            }
            var entry = (scriptContainerFunctionListEntryS*)Module1.@new(20);
            *(long*)entry = Handle("entry");
            // Flag value 5 has the low bit set, so the entry block is freed by this call and not
            // deleted here.
            Assert.True(Module1.DeleteFunctionListEntry(entry, 5) == entry);
        }

        [Fact]
        public void ElementArraysRefuseACountPastTheirLimit()
        {
            ulong* count = stackalloc ulong[1] { Module1.MaxCountBreakPointAllocator(null) + 1 };
            // One past the maximum count throws OverflowException.
            Assert.Throws<OverflowException>(() => Module1.AllocBreakPoints(null, count));
            *count = Module1.MaxCountClassEntryAllocator(null) + 1;
            Assert.Throws<OverflowException>(() => Module1.AllocClassEntries(null, count));
            *count = 0;
            // A zero count gives null.
            Assert.True(Module1.AllocRuntimeObjects(null, count) == null);
        }
    }
}

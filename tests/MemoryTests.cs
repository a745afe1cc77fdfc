/*
 * These tests cover the module's raw allocation and container helpers by laying native structures
 * out by hand in long words. A wide string is a buffer pointer followed by two counts, and a
 * vector is begin, end and capacity pointers. Allocators must return null on a zero count and
 * throw when a count's byte size overflows. Copies must handle overlapping ranges, and vectors
 * must keep their elements across a reserve and end up zeroed after a release. Blocks from @new go
 * back through delete, and buffers owned by a structure go back through that structure's free
 * routine.
 */
using System;
using System.Reflection;
using msclr.interop;
using Xunit;

namespace ScriptBridge.Tests
{
    public unsafe class MemoryTests
    {
        /// <summary>
        /// Builds a 24-byte wide string: words[0] holds the buffer, words[1] holds the length that
        /// Read uses, and words[2] is set to the same count.
        /// </summary>
        private static long* NewString(string text)
        {
            long* words = (long*)Module1.@new(24);
            ulong capacity = (ulong)text.Length;
            // The count is passed by pointer because the grow allocator can change it.
            ushort* buffer = Module1.AllocUshortBufferGrow(null, &capacity);
            fixed (char* chars = text)
            {
                Module1.CopyChars(buffer, (ushort*)chars, capacity + 1);
            }
            words[0] = (long)buffer;
            words[1] = text.Length;
            words[2] = text.Length;
            return words;
        }

        private static string Read(long* words)
        {
            // The length comes from words[1], so the read does not depend on a terminator.
            return new string((char*)words[0], 0, (int)words[1]);
        }

        [Fact]
        public void AllocationsSplitAtTheirSizeAndRefuseOverflowingCounts()
        {
            // A zero size or count gives null instead of a block.
            Assert.True(Module1.AllocRawBytes(0) == null);
            Assert.True(Module1.AllocSbyteArray(null, 0) == null);
            Assert.True(Module1.AllocUshortArray(null, 0) == null);
            ulong count = 0;
            Assert.True(Module1.AllocSbyteBuffer(null, &count) == null);
            count = ulong.MaxValue;
            // For ulong.MaxValue the grow allocator returns null and leaves the count it was given
            // unchanged.
            Assert.True(Module1.AllocSbyteBufferGrow(null, &count) == null);
            Assert.Equal(ulong.MaxValue, count);

            // 2^63 ushorts would need 2^64 bytes, which does not fit in 64 bits.
            Assert.Throws<OverflowException>(() => Module1.AllocUshortArray(null, (ulong)long.MaxValue + 1));
            // The count is doubled with a check: 2^63 would become 2^64 and throws, while
            // long.MaxValue (2^63 - 1) gives 2^64 - 2, which is ulong.MaxValue - 1.
            Assert.Throws<OverflowException>(() => Module1.DoubleCountChecked((ulong)long.MaxValue + 1));
            Assert.Equal(ulong.MaxValue - 1, Module1.DoubleCountChecked(long.MaxValue));
        }

        [Fact]
        public void CopyCharsMovesOverlappingRanges()
        {
            char* chars = stackalloc char[6] { 'a', 'b', 'c', 'd', 'e', 'f' };
            // Moving "abcd" one place right gives "aabcdf" only if each source char is read before
            // it is overwritten, as with a memmove.
            Module1.CopyChars((ushort*)chars + 1, (ushort*)chars, 4);
            Assert.Equal("aabcdf", new string(chars, 0, 6));
            // Moving "cdfd" (chars 2..5 of "aabcdf") to the front leaves "bcdfdf".
            Module1.CopyChars((ushort*)chars, (ushort*)chars + 2, 4);
            Assert.Equal("bcdfdf", new string(chars, 0, 6));
        }

        [Fact]
        public void AssignFromCopiesAWideStringIntoEmptyAndUsedOnesAndKeepsItself()
        {
            long* source = NewString("hello");
            long* used = NewString("a much longer string than hello");
            long* empty = (long*)Module1.@new(24);
            // All three words are zero, so the string has no buffer and AssignFrom must allocate
            // one.
            empty[0] = empty[1] = empty[2] = 0;

            Module1.AssignFrom((std.wstring*)empty, (std.wstring*)source);
            // Assigning into the longer string must cut its length to five and end the text there.
            Module1.AssignFrom((std.wstring*)used, (std.wstring*)source);
            // The buffer pointer is kept so the test can check that self-assignment does not
            // replace it.
            long buffer = source[0];
            Module1.AssignFrom((std.wstring*)source, (std.wstring*)source);

            Assert.Equal("hello", Read(empty));
            Assert.Equal("hello", Read(used));
            // Index 5 is the char after "hello", which must be a null terminator even though used
            // held longer text before.
            Assert.Equal(0, ((char*)used[0])[5]);
            // The destination gets its own buffer rather than sharing the source's.
            Assert.NotEqual(source[0], used[0]);
            Assert.Equal(buffer, source[0]);
            Assert.Equal("hello", Read(source));
            foreach (long* words in new[] { (IntPtr)source, (IntPtr)used, (IntPtr)empty })
            {
                // FreeWideString releases the char buffer, and delete then returns the 24-byte
                // block itself.
                Module1.FreeWideString((std.wstring*)words);
                Module1.delete(words);
            }
        }

        [Fact]
        public void ReserveGrowsAVectorAndKeepsItsElementsUntilReleased()
        {
            // The vector lives in its own block, as FreeRuntimeObjectVectorPtr expects.
            long* vector = (long*)Module1.@new(24);
            vector[0] = vector[1] = vector[2] = 0;
            // Runtime objects are 32 bytes each, so this reserves one element's worth of capacity.
            Module1.ReserveRuntimeObjects((std.RuntimeObjectVector*)vector, 1);
            long source = 0;
            Module1.AllocGcHandle((ObjectHandle*)&source, "kept");
            // Copies an object whose first word is a handle to "kept" into element 0, with null as
            // the first argument.
            Module1.CopyRuntimeObject(null, (scriptRuntimeObjectC*)vector[0], (scriptRuntimeObjectC*)&source);
            Module1.FreeObjectHandle((ObjectHandle*)&source);
            // The end word is advanced by hand, one element past begin, so the copied object
            // counts as present.
            vector[1] = vector[0] + 32;

            Module1.ReserveRuntimeObjects((std.RuntimeObjectVector*)vector, 200);
            // Capacity becomes 200 * 32 = 6400 bytes while the size stays at one 32-byte element.
            Assert.Equal(200 * 32, vector[2] - vector[0]);
            Assert.Equal(32, vector[1] - vector[0]);
            scriptRuntimeObjectC* element = Module1.ElementPointer32((std.RuntimeObjectVector*)vector, 0);
            // The element's handle still resolves to "kept" after the storage has grown.
            Assert.Equal("kept", Module1.GetTargetObject((ObjectHandle*)element));
            Module1.ReserveRuntimeObjects((std.RuntimeObjectVector*)vector, 2);
            // A smaller reserve leaves the capacity at 6400 bytes.
            Assert.Equal(200 * 32, vector[2] - vector[0]);

            long owner = (long)vector;
            // The vector is freed through a pointer to its pointer, and a zero pointer passed the
            // second time is accepted.
            Module1.FreeRuntimeObjectVectorPtr((RuntimeObjectVectorPtr*)&owner);
            owner = 0;
            Module1.FreeRuntimeObjectVectorPtr((RuntimeObjectVectorPtr*)&owner);

            // One past each maximum count throws ArgumentOutOfRangeException, here with null
            // passed as the vector.
            Assert.Throws<ArgumentOutOfRangeException>(() => Module1.ReserveBreakPoints(null, Module1.MaxCountBreakPointVector(null) + 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => Module1.ReserveClassEntries(null, Module1.MaxCountClassEntryVector(null) + 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => Module1.ReserveFunctionEntries(null, Module1.MaxCountFunctionEntryVector(null) + 1));
        }

        [Fact]
        public void ReleasingAContainerDestroysEachElementAndEmptiesIt()
        {
            long* vector = stackalloc long[3] { 0, 0, 0 };
            Module1.ReserveClassEntries((ClassEntryVector*)vector, 3);
            long source = 0;
            Module1.AllocGcHandle((ObjectHandle*)&source, "entry");
            var entries = (scriptContainerClassListEntryS*)vector[0];
            Module1.CopyClassEntry(null, entries, (scriptContainerClassListEntryS*)&source);
            Module1.CopyClassEntry(null, entries + 1, (scriptContainerClassListEntryS*)&source);
            Module1.FreeObjectHandle((ObjectHandle*)&source);
            vector[1] = (long)(entries + 2);
            // Class entries are 12 bytes, so room for three comes to 36 bytes.
            Assert.Equal(36, vector[2] - vector[0]);

            Module1.DestroyClassEntry(null, entries + 1);
            // DestroyClassEntry zeroes the first word of the second entry.
            Assert.Equal(0, *(long*)(entries + 1));
            Module1.ReleaseClassEntryVector((ClassEntryVector*)vector);
            // Releasing the vector destroys its elements and zeroes begin, end and capacity.
            Assert.Equal(new long[] { 0, 0, 0 }, new[] { vector[0], vector[1], vector[2] });
        }

        [Fact]
        public void ACharBufferHolderHandsItsBufferOnOnce()
        {
            long holder = 0;
            Module1.AllocCharBuffer((CharBufferHolder*)&holder, 32);
            sbyte* buffer = Module1.GetCharBuffer((CharBufferHolder*)&holder);
            // TakeCharBuffer returns the held pointer and zeroes the holder, so ownership passes
            // to the caller.
            Assert.True(buffer == Module1.TakeCharBuffer((CharBufferHolder*)&holder));
            Assert.Equal(0, holder);

            var handle = new NativeBufferHandle();
            FieldInfo field = typeof(NativeBufferHandle).GetField("_ptr", BindingFlags.NonPublic | BindingFlags.Instance);
            // The taken buffer is placed in the handle's private _ptr field by reflection, and
            // disposing the handle twice must not throw.
            field.SetValue(handle, Pointer.Box(buffer, typeof(sbyte*)));
            handle.Dispose();
            handle.Dispose();

            Module1.AllocCharBuffer((CharBufferHolder*)&holder, 8);
            // FreeCharBuffer releases a buffer that the holder still owns.
            Module1.FreeCharBuffer((CharBufferHolder*)&holder);
        }

        [Fact]
        public void PickersCompareUnsignedAndKeepTheLeftOnATie()
        {
            ulong small = 5, tie = 5, large = ulong.MaxValue;
            // On a tie both pickers return the left pointer.
            Assert.True(Module1.PickGreaterULongPtr(&small, &tie) == &small);
            Assert.True(Module1.PickSmallerULongPtr(&small, &tie) == &small);
            // The comparison is unsigned, so ulong.MaxValue wins over 5.
            Assert.True(Module1.PickGreaterULongPtr(&small, &large) == &large);
            Assert.True(Module1.PickSmallerULongPtr(&large, &small) == &small);
        }
    }
}

/*
 * Tests the helper extensions. Cloning must yield new objects with copied values. The enum helper
 * reads the EnumMember text or returns null. Sequence hashing must depend on element order but not
 * on collection type. Pagination must split into pages, reject bad arguments at call time and copy
 * short arrays. Cancellation detection must see a bare or singly wrapped TaskCanceledException.
 * The per-thread random numbers must stay within their bounds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using NationalInstruments.Skyline.Shared.Helper;
using Xunit;

namespace NationalInstruments.Skyline.Shared.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// Clone returns a new Box with the same Value, so tests can tell copies from originals by
        /// reference.
        /// </summary>
        private sealed class Box : ICloneable
        {
            public int Value { get; set; }

            public object Clone() => new Box { Value = Value };
        }

        private enum Color
        {
            /// <summary>
            /// Only Red has EnumMember, so Green and the undefined value 9 cover both null cases.
            /// </summary>
            [EnumMember(Value = "red-ish")]
            Red,
            Green,
        }

        [Fact]
        public void CloneGivesNewCopiesOfSequenceAndItem()
        {
            var items = new List<Box> { new Box { Value = 1 }, new Box { Value = 2 } };

            var clones = items.Clone().ToList();
            // This is called through the class because items[0].Clone() would bind to Box's own
            // Clone, which returns object.
            Box single = CloneableExtensions.Clone(items[0]);

            Assert.Equal(new[] { 1, 2 }, clones.Select(t => t.Value));
            // Box does not override Equals, so Contains compares by reference and each clone must
            // be a new object.
            Assert.DoesNotContain(clones, t => items.Contains(t));
            Assert.Equal(1, single.Value);
            Assert.NotSame(items[0], single);
        }

        [Fact]
        public void GetEnumMemberAttributeValueGivesTheAttributeText()
        {
            Assert.Equal("red-ish", EnumHelpers.GetEnumMemberAttributeValue(Color.Red));
        }

        [Fact]
        public void GetEnumMemberAttributeValueIsNullWithoutAttributeOrMember()
        {
            Assert.Null(EnumHelpers.GetEnumMemberAttributeValue(Color.Green));
            Assert.Null(EnumHelpers.GetEnumMemberAttributeValue((Color)9));
        }

        [Fact]
        public void SequenceHelpersWork()
        {
            Assert.Equal(new[] { 5 }, 5.ToEnumerable());

            Assert.Equal(0, ((int[]?)null).GetSequenceHashCode());
            // These two asserts show the hash follows elements and their order, not the collection
            // type.
            Assert.Equal(new[] { 1, 2 }.GetSequenceHashCode(), new List<int> { 1, 2 }.GetSequenceHashCode());
            Assert.NotEqual(new[] { 1, 2 }.GetSequenceHashCode(), new[] { 2, 1 }.GetSequenceHashCode());

            var pages = Enumerable.Range(1, 7).Paginate(3).ToList();
            // Seven items at three per page give two full pages and a last page of one.
            Assert.Equal(new[] { new[] { 1, 2, 3 }, new[] { 4, 5, 6 }, new[] { 7 } }, pages);

            // Two null sequences count as equal, while null against a non-null sequence does not.
            Assert.True(EnumerableHelper.SequenceEqual<int>(null, null));
            Assert.False(EnumerableHelper.SequenceEqual(new[] { 1 }, null));
            Assert.True(EnumerableHelper.SequenceEqual(new[] { 1 }, new List<int> { 1 }));
        }

        [Fact]
        public void PaginateThrowsArgumentErrorsAtTheCall()
        {
            // Assert.Throws never enumerates the result, so Paginate must check its arguments
            // before returning rather than lazily.
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<int>)null!).Paginate(2));
            Assert.Throws<ArgumentOutOfRangeException>(() => new[] { 1 }.Paginate(0));
        }

        [Fact]
        public void PaginateHandlesExactMultipleEmptyAndShortCollections()
        {
            Assert.Equal(new[] { new[] { 1, 2 }, new[] { 3, 4 } }, Enumerable.Range(1, 4).Paginate(2));
            // An empty source yields no pages at all, not one empty page.
            Assert.Empty(new List<int>().Paginate(3));
            Assert.Equal(new[] { new[] { 1, 2 } }, new List<int> { 1, 2 }.Paginate(5));
        }

        [Fact]
        public void PaginateCopiesAnArrayShorterThanThePage()
        {
            var source = new[] { 10, 20 };

            var page = source.Paginate(5).Single();

            Assert.Equal(source, page);
            // The page equals the array but is a separate copy, so changing it leaves the source
            // alone.
            Assert.NotSame(source, page);
        }

        [Fact]
        public void TaskCanceledExceptionIsFoundAloneOrWrappedOnce()
        {
            Assert.True(new TaskCanceledException().IsTaskCanceledExceptionOrWrappedTaskCanceledException());
            Assert.True(new AggregateException(new TaskCanceledException()).IsTaskCanceledExceptionOrWrappedTaskCanceledException());
            // With two inner exceptions, the check fails; only exactly one wrapped cancellation
            // counts.
            Assert.False(new AggregateException(new TaskCanceledException(), new TaskCanceledException())
                .IsTaskCanceledExceptionOrWrappedTaskCanceledException());
        }

        [Fact]
        public void ThreadLocalRandomStaysInRangeFromManyThreads()
        {
            var values = new ConcurrentBag<int>();

            Parallel.For(0, 1000, _ =>
            {
                Assert.True(ThreadLocalRandom.NextInteger() >= 0);
                // The upper bound is exclusive: an argument of 10 gives values 0 to 9, and 100 to
                // 200 gives 100 to 199.
                Assert.InRange(ThreadLocalRandom.NextInteger(10), 0, 9);
                values.Add(ThreadLocalRandom.NextInteger(100, 200));
            });

            Assert.All(values, t => Assert.InRange(t, 100, 199));
            // At least two different values across 1000 draws on many threads.
            Assert.True(values.Distinct().Count() > 1);
        }
    }
}

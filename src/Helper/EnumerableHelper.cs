using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Skyline.Shared.Helper
{
    /// <summary>
    /// Defines a set of extensions to <see cref="IEnumerable{T}"/>.
    /// </summary>
    [DebuggerStepThrough]
    public static class EnumerableHelper
    {
        /// <summary>
        /// Converts the specified item to the <see cref="IEnumerable{T}"/> of its own type.
        /// </summary>
        /// <param name="item">The item to convert.</param>
        /// <returns>A collection containing a single item.</returns>
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            yield return item;
        }

        /// <summary>
        /// Gets the sequence hash code.
        /// </summary>
        /// <param name="sequence">The sequence.</param>
        /// <returns>The combined hash code for the sequence.</returns>
        public static int GetSequenceHashCode<T>(this IEnumerable<T>? sequence)
        {
            var hashCode = 0;
            if (sequence != null)
            {
                // Order matters: the 397 multiplier makes [1,2] and [2,1] hash differently. A null
                // item throws NullReferenceException.
                hashCode = sequence.Aggregate(hashCode, (current, item) => (current * 397) ^ item.GetHashCode());
            }

            return hashCode;
        }

        /// <summary>
        /// Paginates the specified sequence into pages of the specified size.
        /// The last page may have fewer elements than the size.
        /// </summary>
        /// <typeparam name="T">The type of elements in sequence.</typeparam>
        /// <param name="enumerable">The sequence.</param>
        /// <param name="pageSize">The page size.</param>
        /// <returns>A collection of arrays.</returns>
        public static IEnumerable<T[]> Paginate<T>(this IEnumerable<T> enumerable, int pageSize)
        {
            // These checks run eagerly because the iterator is a separate method; inside a yield
            // method they would only run on first enumeration.
            if (enumerable == null)
            {
                throw new ArgumentNullException(nameof(enumerable));
            }
            if (pageSize < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(pageSize));
            }

            return PaginateIterator(enumerable, pageSize);
        }

        public static bool SequenceEqual<T>(IEnumerable<T>? sequence, IEnumerable<T>? otherSequence)
        {
            if (sequence == null && otherSequence == null)
            {
                return true;
            }

            return sequence != null && otherSequence != null && sequence.SequenceEqual(otherSequence);
        }

        private static IEnumerable<T[]> PaginateIterator<T>(IEnumerable<T> enumerable, int pageSize)
        {
            // If the given sequence is also an ICollection and the number of
            // elements is smaller than pageSize, simply return a new array
            // copy of the ICollection.
            if (enumerable is ICollection<T> collection && collection.Count < pageSize)
            {
                // An empty collection yields no pages rather than one empty page.
                if (collection.Count == 0)
                {
                    yield break;
                }

                // Ensure pageSize equals number of elements, when pageSize is greater than number of elements.
                pageSize = collection.Count;
            }

            var index = 0;
            var page = new T[pageSize];

            foreach (var item in enumerable)
            {
                page[index++] = item;

                if (index >= pageSize)
                {
                    yield return page;

                    // A fresh array per page is required because pages already yielded may still
                    // be held by the caller.
                    page = new T[pageSize];
                    index = 0;
                }
            }

            // When the count is an exact multiple of pageSize, every page has been yielded and no
            // empty page follows.
            if (index == 0)
            {
                yield break;
            }

            // Example: 7 items with pageSize 3 yield pages of 3, 3 and then a trimmed page of 1.
            var lastPage = new T[index];
            Array.Copy(page, 0, lastPage, 0, index);
            yield return lastPage;
        }
    }
}

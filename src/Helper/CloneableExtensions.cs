using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.Shared.Helper
{
    /// <summary>
    /// Defines a set of extensions to <see cref="ICloneable"/>.
    /// </summary>
    public static class CloneableExtensions
    {
        /// <summary>
        /// Allows for cloning an Observable collection of <see cref="ICloneable"/>.
        /// </summary>
        /// <typeparam name="T">The type of the item in the collection.</typeparam>
        /// <param name="elementsToClone">The collection to clone.</param>
        /// <returns>The cloned collection.</returns>
        public static IEnumerable<T> Clone<T>(this IEnumerable<T> elementsToClone)
            where T : ICloneable
        {
            // Cloning is deferred: each enumeration calls Clone again and yields new copies, so
            // materialize the result if the same instances must be kept.
            return elementsToClone.Select(item => (T)item.Clone());
        }

        /// <summary>
        /// Clones the specified element to clone.
        /// </summary>
        /// <param name="elementToClone">The element to clone.</param>
        /// <returns>The cloned element.</returns>
        public static T Clone<T>(this T elementToClone)
            where T : ICloneable
        {
#pragma warning disable CS8603 // Possible null reference return.
            // ICloneable.Clone returns object, so the cast throws InvalidCastException if an
            // implementation returns a different type.
            return (T)elementToClone.Clone();
#pragma warning restore CS8603 // Possible null reference return.
        }
    }
}

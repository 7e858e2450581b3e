using System;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.Shared.Helper
{
    /// <summary>
    /// A collection of extension methods for types derived from <see cref="Exception"/>.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Returns whether the <see cref="Exception"/> is a <see cref="TaskCanceledException"/>, or an <see cref="AggregateException"/> that wraps a <see cref="TaskCanceledException"/>.
        /// </summary>
        /// <param name="exception">The <see cref="TaskCanceledException"/> or <see cref="AggregateException"/> to check.</param>
        /// <returns>Whether the <see cref="Exception"/> was <see cref="TaskCanceledException"/> or <see cref="AggregateException"/> that wraps a <see cref="TaskCanceledException"/>.</returns>
        public static bool IsTaskCanceledExceptionOrWrappedTaskCanceledException(this Exception exception)
        {
            // An exact type match is used, so types derived from TaskCanceledException are not
            // counted.
            if (exception.GetType() == typeof(TaskCanceledException))
            {
                return true;
            }
            // Only an aggregate with exactly one inner exception counts; a nested
            // AggregateException or several cancellations return false.
            return exception is AggregateException aggregateException &&
                   aggregateException.InnerExceptions.Count == 1 &&
#pragma warning disable CS8602 // Dereference of a possibly null exception.
                   aggregateException.InnerException.GetType() == typeof(TaskCanceledException);
#pragma warning restore CS8602 // Dereference of a possibly null exception.
        }
    }
}

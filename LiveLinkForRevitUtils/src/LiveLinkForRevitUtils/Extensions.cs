/*
 * Lazily concatenates sequences, either two given ones or a sequence of sequences.
 */
using System.Collections.Generic;
using System.Linq;

namespace LiveLinkForRevitUtils
{
    public static class Extensions
    {
        /// <summary>
        /// An iterator: nothing is read until enumeration, all of the first sequence comes before
        /// the second, and a null second argument fails only when it is reached.
        /// </summary>
        public static IEnumerable<T> MergeEnumerables<T>(this IEnumerable<T> firstEnumerable, IEnumerable<T> secondEnumerable)
        {
            foreach (var enumerable in firstEnumerable)
            {
                yield return enumerable;
            }

            foreach (var enumerable in secondEnumerable)
            {
                yield return enumerable;
            }
        }

        /// <summary>
        /// Flattens the inner sequences in order with SelectMany, also deferred.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "<Pending>")]
        public static IEnumerable<T> MergeEnumerables<T>(this IEnumerable<IEnumerable<T>> enumerables)
        {
            return enumerables.SelectMany(enumerable => enumerable);
        }
    }
}

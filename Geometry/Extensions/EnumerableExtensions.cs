/*
 * Turns a sequence into pairs of neighbouring items and can close the ring with a last-to-first
 * pair, such as the edges of a closed polygon from its vertices.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Geometry.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<Tuple<T, T>> Bigrams<T>(this IEnumerable<T> items, bool returFirstObj)
        {
            using (var enumerator = items.GetEnumerator())
            {
                // On empty input the call to First below throws. That call also enumerates the
                // source a second time, so the source must support being enumerated again.
                enumerator.MoveNext();
                var previous = enumerator.Current;
                var head = items.First();

                while (enumerator.MoveNext())
                {
                    var current = enumerator.Current;
                    yield return Tuple.Create(previous, current);
                    previous = current;
                }
                
                // Example: [a, b, c] with true gives (a,b), (b,c), (c,a), and a single item gives
                // (a,a).
                if (returFirstObj)
                    yield return Tuple.Create(previous, head);
            }
        }
    }
}

/*
 * Generic extension helpers: a null guard that returns its argument so calls can be chained, a
 * lazy depth-first tree walk, a single-pass maximum-by-key search, and null-tolerant formatting
 * for nullable DateTime values. The MaxBy overloads use ThrowIfNull to check their arguments. The
 * shorter MaxBy and ToStringOrDefault overloads forward to the fullest overload, passing the
 * default comparer or null provider and fallback values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UltraWave_Suite.Base_Classes.LinqExtensions
{
    public static class LinqExtensions
    {
        /// <summary>
        /// Returns value unchanged so calls can be chained. A null reference throws
        /// NullReferenceException with a message that names variableName. The class constraint
        /// limits it to reference types.
        /// </summary>
        public static T ThrowIfNull<T>(this T value, string variableName) where T : class
        {
            if (value == null)
            {
                throw new NullReferenceException($"Value is Null: {variableName}");
            }
            return value;
        }


        /// <summary>
        /// The walk is pre-order, depth-first and lazy: root comes first, then each child's whole
        /// subtree before the next child. For root A with children [B, null, C], the sequence is A,
        /// then B's subtree, and then it ends, so C is never reached.
        /// </summary>
        public static IEnumerable<T> Recurse<T>(this T root, Func<T, IEnumerable<T>> findChildren) where T : class
        {
            yield return root;
            // TakeWhile ends the entire remaining walk at the first null descendant, not just that
            // branch. findChildren must not return null itself, or SelectMany throws.
            foreach (var val in findChildren(root).SelectMany(node => node.Recurse(findChildren)).TakeWhile(child => child != null))
            {
                yield return val;
            }
        }


        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            // Comparer<TKey>.Default compares keys through IComparable<TKey> or IComparable on the
            // key type.
            return source.MaxBy<TSource, TKey>(selector, Comparer<TKey>.Default);
        }

        public static TSource MaxBy<TSource, TKey>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> selector,
            IComparer<TKey> comparer)
        {
            // The delegate and comparer go through ThrowIfNull as well, so null arguments surface
            // as NullReferenceException rather than ArgumentNullException.
            source.ThrowIfNull(nameof(source));
            selector.ThrowIfNull(nameof(selector));
            comparer.ThrowIfNull(nameof(comparer));
            using (var sourceIterator = source.GetEnumerator())
            {
                // An empty sequence has no maximum, so the method throws instead of returning
                // default(TSource).
                if (!sourceIterator.MoveNext())
                {
                    throw new InvalidOperationException("Sequence was empty");
                }
                var max = sourceIterator.Current;
                var maxKey = selector(max);
                while (sourceIterator.MoveNext())
                {
                    var candidate = sourceIterator.Current;
                    var candidateProjected = selector(candidate);
                    // Only a strictly greater key replaces the current maximum, so ties keep the
                    // earliest element: keys 3, 7, 7 return the first item with key 7. selector
                    // runs exactly once per element.
                    if (comparer.Compare(candidateProjected, maxKey) > 0)
                    {
                        max = candidate;
                        maxKey = candidateProjected;
                    }
                }
                return max;
            }
        }

        public static string ToStringOrDefault(this DateTime? source, string format, IFormatProvider formatProvider, string defaultValue)
        {
            // A null formatProvider makes DateTime.ToString use the current culture, and a null
            // format gives the general pattern. A null defaultValue becomes an empty string, so
            // the result is never null.
            return source.HasValue ? source.Value.ToString(format,formatProvider) : defaultValue ?? string.Empty;
        }

        public static string ToStringOrDefault(this DateTime? source, string format, IFormatProvider formatProvider)
        {
            return source.ToStringOrDefault(format,formatProvider, null);
        }

        public static string ToStringOrDefault(this DateTime? source, string format)
        {
            return source.ToStringOrDefault(format,null,null);
        }

    }
}

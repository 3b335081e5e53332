using System;
using System.Collections.Generic;

namespace Evdania.Libs.KOSTRA2020
{
    /// <summary>
    /// Hilfsklasse zum Permutieren von Collections der Klasse 
    /// <a href="https://docs.microsoft.com/en-us/dotnet/api/system.collections.generic.list-1?view=netstandard-2.0">System.Collections.Generic.List</a> und anderen Collections, die 
    /// von <a href="https://docs.microsoft.com/en-us/dotnet/api/system.collections.generic.ienumerable-1?view=netstandard-2.0">System.Collections.Generic.IEnumerable</a> erben.
    /// </summary>
    internal class CollectionHelper
    {
        /// <summary>
        /// Stellt alle Permutationen der zwei übergebenen Listen bereit.
        /// </summary>
        /// <typeparam name="T1">Der Datentyp der ersten Liste.</typeparam>
        /// <typeparam name="T2">Der Datentyp der zweiten Liste.</typeparam>
        /// <param name="first">Erste Liste.</param>
        /// <param name="second">Zweite Liste</param>
        /// <returns>Liste von Tupeln, die die Permutationen bereitstellt.</returns>
        internal static System.Collections.Generic.List<Tuple<T1, T2>> Permute<T1, T2>(IEnumerable<T1> first, IEnumerable<T2> second)
        {
            // Every element of first is paired with every element of second, so the result holds
            // first count times second count tuples, or none if either is empty.
            List<Tuple<T1, T2>> permuted = new List<Tuple<T1, T2>>();
            foreach (var firstEntry in first)
            {
                // The second sequence is enumerated once per first element, so a lazy or
                // single-pass sequence passed as second must support repeated enumeration.
                foreach (var secondEntry in second)
                {
                    permuted.Add(new Tuple<T1, T2>(firstEntry, secondEntry));
                }
            }
            return permuted;
        }

    }
}

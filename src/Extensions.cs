using System;
using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Utilities.v11
{
    public static class Extensions
    {
        /// <summary>
        /// Renames the array index's with duplicates to make them unique.
        /// </summary>
        /// <param name="source">The thing to uniquify.</param>
        public static void Uniquify(this string[] source)
        {
            // Null or empty input is left untouched. A null element throws when used as a
            // dictionary key.
            if (source == null || source.Count() == 0) return;

            // Maps each original value to the next suffix to append.
            Dictionary<string, int> keywordList = new Dictionary<string, int>();
            for (int i = 0; i < source.Length; i++)
            {
                if (!keywordList.ContainsKey(source[i]))
                    keywordList[source[i]] = 1;
                else
                {
                    int currentIndex = keywordList[source[i]];
                    keywordList[source[i]] += 1;
                    // A suffix that gives a name already in the array is passed over.
                    while (Array.IndexOf(source, source[i] + currentIndex) >= 0)
                        currentIndex = keywordList[source[i]]++;
                    // Later duplicates get a numeric suffix. ["a","a","a"] becomes
                    // ["a","a1","a2"]. The first occurrence keeps its name.
                    source[i] += currentIndex.ToString();
                }
            }
        }
    }
}

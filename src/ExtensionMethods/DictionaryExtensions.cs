/*
 * Adds each entry of another dictionary whose key the target lacks, so existing values win over
 * incoming ones. A null collection argument throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;

namespace ExtensionMethods
{
    public static class DictionaryExtensions
    {
        public static void AddRange<T, S>(this Dictionary<T, S> source, Dictionary<T, S> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("Collection is null");
            }

            foreach (var item in collection)
            {
                if (!source.ContainsKey(item.Key))
                {
                    source.Add(item.Key, item.Value);
                }
            }
        }
    }
}

using System.Collections.Generic;

namespace CollectionExtension
{
    public static class CollectionEx
    {
        /// <summary>
        /// A new list with the same items in random order; the list given is not changed.
        /// </summary>
        public static List<T> RandomSort<T>(this List<T> list)
        {
            var rest = new List<T>(list);
            var sorted = new List<T>();
            while (rest.Count > 0)
            {
                int i = UnityEngine.Random.Range(0, rest.Count);
                sorted.Add(rest[i]);
                rest.RemoveAt(i);
            }
            return sorted;
        }
    }
}

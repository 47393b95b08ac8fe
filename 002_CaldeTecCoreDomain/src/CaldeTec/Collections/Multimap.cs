using System.Collections.Generic;

namespace CaldeTec.Collections
{
    /// <summary>
    /// Map from a key to the list of values added under it
    /// </summary>
    /// <typeparam name="TKey">Key type</typeparam>
    /// <typeparam name="TValue">Value type</typeparam>
    public class Multimap<TKey, TValue> : Dictionary<TKey, List<TValue>>
    {
        /// <summary>
        /// Adds a value under the key
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public void Add(TKey key, TValue value)
        {
            if (!TryGetValue(key, out var values))
                this[key] = values = new List<TValue>();
            values.Add(value);
        }
    }
}

using System.Collections.Generic;

namespace PriveRo.Syvotro.Common.Platform
{
    /// <summary>
    /// Collection that allows creation of TValue if they doesn't already exists. The TValue
    /// must have a default constructor.
    /// </summary>
    /// <typeparam name="TKey">Key type</typeparam>
    /// <typeparam name="TValue">Generic type that must have a default constructor.</typeparam>
    public class CustomDictionary<TKey, TValue> : Dictionary<TKey, TValue> where TValue : new()
    {
        /// <summary>
        /// It works like a Dictionary plus a custom creation if value for key doesn't exists.
        /// The TValue must have a default constructor.
        /// </summary>
        /// <param name="key">Key where value should be retreived and created if it missing</param>
        /// <returns>existing or new created value for given key.</returns>
        public new TValue this[TKey key]
        {
            // Reading a missing key stores a new TValue and returns it, so a lookup grows the
            // dictionary and never throws KeyNotFoundException.
            get
            {
                // Check then insert is not atomic; concurrent readers can race on the same key.
                if (!ContainsKey(key))
                    this[key] = new TValue();
                return base[key];
            }
            set
            {
                // Setting replaces or adds an entry, same as the base indexer.
                base[key] = value;
            }
        }
    }
}

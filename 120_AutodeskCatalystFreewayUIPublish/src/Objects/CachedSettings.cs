/*
 * Stores settings in memory under string keys, with a separate dictionary for each value type
 * (string, bool, int, object). The same key can therefore hold one value of each type
 * independently. Save methods insert or overwrite, and Load methods return the type's default when
 * the key is absent. The class is serializable, so any stored object value must also be
 * serializable for the cache to serialize.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Framework.Objects;

using UIPublishCommandsObjects = Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects;
using UIPublishCommandsPlugin = Autodesk.Catalyst.Freeway.UI.PublishCommands.PlugIn;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects
{
    [System.Serializable()]
    public class CachedSettings
    {
        #region Public Properties

        /// <summary>
        /// True when any string, boolean or integer entry exists. Object entries are not counted.
        /// </summary>
        public bool HasSettings
        {
            get
            {
                bool hasSettings = false;
                hasSettings = ((mKeyToStringMappings.Count > 0)
                            || (mKeyToBooleanMappings.Count > 0)
                            || (mKeyToIntMappings.Count > 0));

                return hasSettings;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a placeholder when the key is new and then assigns, which amounts to
        /// insert-or-replace. A null key throws from the dictionary.
        /// </summary>
        public void SaveString(string key, string value)
        {
            if (!mKeyToStringMappings.ContainsKey(key))
            {
                mKeyToStringMappings.Add(key, string.Empty);
            }
            mKeyToStringMappings[key] = value;
        }

        public void SaveBoolean(string key, bool value)
        {
            if (!mKeyToBooleanMappings.ContainsKey(key))
            {
                mKeyToBooleanMappings.Add(key, false);
            }
            mKeyToBooleanMappings[key] = value;
        }

        public void SaveInt32(string key, int value)
        {
            if (!mKeyToIntMappings.ContainsKey(key))
            {
                mKeyToIntMappings.Add(key, 0);
            }
            mKeyToIntMappings[key] = value;
        }

        /// <summary>
        /// Unlike the other Save methods, a new key is added with its value directly rather than a
        /// placeholder.
        /// </summary>
        public void SaveObject(string key, object value)
        {
            if (!mKeyToObjectMappings.ContainsKey(key))
            {
                mKeyToObjectMappings.Add(key, value);
            }
            mKeyToObjectMappings[key] = value;
        }

        /// <summary>
        /// TryGetValue overwrites the initial string.Empty, so a missing key yields null rather
        /// than an empty string.
        /// </summary>
        public string LoadString(string key)
        {
            string value = string.Empty;
            mKeyToStringMappings.TryGetValue(key, out value);

            return value;
        }

        /// <summary>
        /// A missing key gives false here, and 0 from LoadInt32; these are the defaults TryGetValue
        /// writes.
        /// </summary>
        public bool LoadBoolean(string key)
        {
            bool value = false;
            mKeyToBooleanMappings.TryGetValue(key, out value);

            return value;
        }

        public int LoadInt32(string key)
        {
            int value = 0;
            mKeyToIntMappings.TryGetValue(key, out value);

            return value;
        }

        public object LoadObject(string key)
        {
            object value = null;
            mKeyToObjectMappings.TryGetValue(key, out value);

            return value;
        }
        #endregion

        #region Private Fields
        private Dictionary<string, string> mKeyToStringMappings = new Dictionary<string, string>();
        private Dictionary<string, bool> mKeyToBooleanMappings = new Dictionary<string, bool>();
        private Dictionary<string, int> mKeyToIntMappings = new Dictionary<string, int>();
        private Dictionary<string, object> mKeyToObjectMappings = new Dictionary<string, object>();
        #endregion
    }
}

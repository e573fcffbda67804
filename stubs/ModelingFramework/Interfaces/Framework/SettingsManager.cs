// Stand-in for the modelling framework: which plug-in each settings identifier belongs to.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class SettingsManager
    {
        private readonly Dictionary<string, string> mOwners = new Dictionary<string, string>();

        public void Map(string settingsIdentifier, string plugInIdentifier)
        {
            mOwners[settingsIdentifier] = plugInIdentifier;
        }

        /// <summary>The settings of the running application's plug-in that a settings identifier was
        /// mapped to; null when it was not mapped or that plug-in is not running.</summary>
        public IFrameworkSettings this[string settingsIdentifier]
        {
            get
            {
                string owner;
                if (!mOwners.TryGetValue(settingsIdentifier, out owner) || Singletons.Application == null)
                    return null;
                foreach (IPlugIn plugIn in Singletons.Application.PlugIns)
                    if (plugIn.UniqueIdentifier == owner)
                        return plugIn.Settings;
                return null;
            }
        }
    }
}

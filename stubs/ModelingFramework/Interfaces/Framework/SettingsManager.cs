// Stand-in for the modelling framework: which plug-in each settings identifier belongs to.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class SettingsManager
    {
        private readonly Dictionary<string, string> mOwners = new Dictionary<string, string>();

        public void Map(string settingsIdentifier, string plugInIdentifier)
        {
            mOwners[settingsIdentifier] = plugInIdentifier;
        }
    }
}

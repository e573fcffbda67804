// Stand-in for the modelling framework: the user's environment settings: the active environment and
// the choices made for each environment, by name.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Settings.EnvironmentsSettings
{
    public class EnvironmentSettings
    {
        /// <summary>The environment whose maps stand in for an environment that has none.</summary>
        public const string DefaultEnvironmentIdentifier = "Default";

        private readonly List<EnvironmentInfo> mInfos = new List<EnvironmentInfo>();

        public string mActiveEnvironment = DefaultEnvironmentIdentifier;

        /// <summary>The choices kept for the environment, or null.</summary>
        public EnvironmentInfo GetInfo(string name)
        {
            return mInfos.Find(i => i.mName == name);
        }

        public void Add(EnvironmentInfo info)
        {
            mInfos.Add(info);
        }
    }
}

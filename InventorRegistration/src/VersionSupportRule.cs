using System;

namespace InventorRegistration
{
    /// <summary>
    /// The host releases an add-in supports on one operating system. The pattern has a field per
    /// part of the release (major.minor.build); an empty field takes any value, so "17.." is every
    /// release 17.
    /// </summary>
    public class VersionSupportRule
    {
        public VersionSupportRule(VersionSupportType type, string versions)
        {
            Type = type;
            Versions = versions;
        }

        public VersionSupportType Type { get; private set; }
        public string Versions { get; private set; }

        public bool Matches(int[] release)
        {
            if ((Type == VersionSupportType.Windows64OS) != Environment.Is64BitOperatingSystem)
                return false;
            string[] fields = Versions.Split('.');
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].Length != 0 && (i >= release.Length || fields[i] != release[i].ToString()))
                    return false;
            }
            return true;
        }
    }
}

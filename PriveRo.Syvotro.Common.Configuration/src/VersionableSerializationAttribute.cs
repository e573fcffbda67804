using System;

namespace PriveRo.Syvotro.Common.Configuration.Serialization
{
    /// <summary>
    /// Marks an option class with the version of its serialized form.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class VersionableSerializationAttribute : Attribute
    {
        public VersionableSerializationAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; private set; }
    }
}

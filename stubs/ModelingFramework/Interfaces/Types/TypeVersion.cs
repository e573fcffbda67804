// Stand-in for the modelling framework: the version a stored object was saved with.
namespace Autodesk.Catalyst.Components.Interfaces.Types
{
    public struct TypeVersion
    {
        private readonly ulong mVersion;

        public TypeVersion(ulong version)
        {
            mVersion = version;
        }

        public static implicit operator TypeVersion(ulong version)
        {
            return new TypeVersion(version);
        }

        public static implicit operator ulong(TypeVersion version)
        {
            return version.mVersion;
        }
    }
}

namespace Autodesk.Catalyst.Components.Environments
{
    using Autodesk.Catalyst.Components.Interfaces.Environments;

    /// <summary>
    /// An image map of an environment: the file it is read from and how it is laid out (the
    /// renderer that would read it is the host's).
    /// </summary>
    public class EnvMap : IEnvMap
    {
        public EnvMap(string path, EnvMapType type)
        {
            mPath = path;
            mType = type;
        }

        private string mPath;
        private EnvMapType mType;
    }
}

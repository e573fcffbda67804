using System.Runtime.Serialization;
using PriveRo.Syvotro.Core.SpatialAPI;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class Composite3DGridThemeNet : ThemeNet
    {
        /// <summary>
        /// Wraps a native composite 3D grid theme through the theme base.
        /// </summary>
        public unsafe Composite3DGridThemeNet(Composite3DGridTheme* composite3DGridTheme)
            : base((Theme*)composite3DGridTheme)
        {
        }
    }
}

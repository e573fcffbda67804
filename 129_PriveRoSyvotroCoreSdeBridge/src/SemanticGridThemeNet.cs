using System.Runtime.Serialization;
using PriveRo.Syvotro.Core.SpatialAPI;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class SemanticGridThemeNet : ThemeNet
    {
        /// <summary>
        /// Wraps a native semantic grid theme through the theme base.
        /// </summary>
        public unsafe SemanticGridThemeNet(SemanticGridTheme* semanticGridTheme)
            : base((Theme*)semanticGridTheme)
        {
        }
    }
}

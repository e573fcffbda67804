/*
 * Wraps a native attribute multi-grid theme by passing its pointer to the base as a semantic grid
 * theme, and adds no state.
 */
using PriveRo.Syvotro.Core.SpatialAPI;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class AttributeMultiGridThemeNet : SemanticGridThemeNet
    {
        public unsafe AttributeMultiGridThemeNet(AttributeMultiGridTheme* attributeMultiGridThemeNet)
            : base((SemanticGridTheme*)attributeMultiGridThemeNet)
        {
        }
    }
}

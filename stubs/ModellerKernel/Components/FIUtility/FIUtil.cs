// Stand-in for the modeller kernel's utilities: the material of a body. Materials of bodies are the
// kernel's attributes, which are not here.
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIUtility
{
    public static class FIUtil
    {
        /// <summary>The material the tagged body is made of, or null (no kernel attributes here).</summary>
        public static Material GetMaterialFromBody(FreewayDocument document, TagIdType bodyId)
        {
            return null;
        }

        /// <summary>The document's default material, or null (no material library here).</summary>
        public static Material GetDefaultMaterial(FreewayDocument document)
        {
            return null;
        }
    }
}

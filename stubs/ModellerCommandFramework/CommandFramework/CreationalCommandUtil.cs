// Stand-in for the modeller's command layer: helpers of the creation commands.
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public static class CreationalCommandUtil
    {
        /// <summary>Whether the entity is a profile region of a sketch (this stand-in's model holds
        /// no sketch profiles, so a body's face is never one).</summary>
        public static bool IsEntitySketchProfile(Entity entity)
        {
            return false;
        }

        /// <summary>Whether the two paths lead through the same component instance (the same occurrence).</summary>
        public static bool DoPathedObjectBelongToSameCI(Autodesk.Catalyst.Components.Core.Utility.PathedObject first, Autodesk.Catalyst.Components.Core.Utility.PathedObject second)
        {
            if (first == null || second == null)
                return false;
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath firstPath = new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath(first);
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath secondPath = new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath(second);
            return firstPath.LeafFreewayComponent == secondPath.LeafFreewayComponent;
        }
    }
}

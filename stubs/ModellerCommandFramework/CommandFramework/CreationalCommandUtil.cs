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
    }
}

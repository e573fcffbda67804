// Stand-in for the modeller's object model: helpers for a component's section planes (their default
// names, which one cuts the view).
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils
{
    public static class FreewaySectionPlaneUtility
    {
        /// <summary>The prefix followed by the first number no plane of the group is named with.</summary>
        public static string GetDefaultPlaneName(FreewaySectionGroup group, string prefix)
        {
            int number = 1;
            foreach (FreewaySectionPlane plane in group)
                if (plane.FreewayDisplayName == prefix + number)
                    number++;
            return prefix + number;
        }

        /// <summary>Hides every other plane of the input's group, shows the input.</summary>
        public static void SetOtherSectionsInvisibleExceptInput(FreewaySectionPlane input)
        {
            if (input.Group != null)
                foreach (FreewaySectionPlane plane in input.Group)
                    plane.Visible = false;
            input.Visible = true;
        }
    }
}

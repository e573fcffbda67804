// Stand-in for the modeller's kernel: its feature modifier (the kernel's own bodies and feature
// objects, passed as native pointers). The kernel is not here, so it holds no bodies to make or free.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIModeling
{
    public static unsafe class CSFreewayFeatureModifier
    {
        /// <summary>Frees a body the kernel made outside the document's history; none here.</summary>
        public static void DeleteBodyFromMemoryDB(void* body)
        {
        }

        /// <summary>Hands the boundary body to the kernel's surface patch feature; no kernel feature here.</summary>
        public static void SetData(void* surfacePatchFeature, void* body)
        {
        }

        /// <summary>The kernel's sheet body on the plane, placed by the transform; null (no kernel here).</summary>
        public static void* CreateSheetBodyFromPlane(BoundedPlane plane, Matrix3d transform)
        {
            return null;
        }
    }
}

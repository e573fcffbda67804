using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The other half of FITranslatorUtil: the walk GenerateFlatBodyPathInfo starts.
    public partial class FITranslatorUtil
    {
        /// <summary>
        /// Adds the bodies of the instance's component to allBodies, and its mesh bodies, moved by the
        /// occurrence path's net transformation and scaled, to allMeshBodiesTransformed; then does the same
        /// for each component the instance places, with the path one level deeper. The native lists are
        /// filled by the native half.
        /// </summary>
        unsafe private static void GetBodyPathInfoRecursive(ComponentInstance gcComponentInstance, FreewayOccurrencePath pMgOc, int eFlags, std.BodyList* allBodies, std.MeshBodyList* allMeshBodiesTransformed, double scale)
        {
            FreewayComponent gcComponent = gcComponentInstance.Child as FreewayComponent;
            if (gcComponent == null)
            {
                return;
            }

            foreach (Autodesk.Catalyst.Components.Body.Objects.Body body in gcComponent.Bodies)
            {
                FreewayBody gcBody = body as FreewayBody;
                if (gcBody != null)
                {
                    Module1.AddBodyToList(allBodies, gcBody.Tag.Primary(), gcBody.Tag.Secondary(), eFlags, scale);
                }
            }

            double* transform = stackalloc double[16];
            Autodesk.Catalyst.Components.Core.Math.Matrix3d gcTransform = pMgOc.NetTransformation;
            for (int i = 0; i < 16; i++)
            {
                transform[i] = gcTransform[i];
            }
            int index = 0;
            foreach (FreewayMeshBody meshBody in gcComponent.MeshBodies)
            {
                Module1.AddMeshBodyToList(allMeshBodiesTransformed, gcComponent.FreewayName, index++, transform, scale);
            }

            foreach (ComponentInstance gcChild in gcComponent.ReferencedComponentInstances)
            {
                pMgOc.Push(gcChild);
                GetBodyPathInfoRecursive(gcChild, pMgOc, eFlags, allBodies, allMeshBodiesTransformed, scale);
                pMgOc.Pop();
            }
        }
    }
}

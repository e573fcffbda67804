using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // Members of FIFeatureUtil that the feature requests (027) and the surface requests (035) call. The
    // faces a feature made and the copies a pattern made are known only to the
    // native naming manager (each face carries the tag of the feature that made it): that half is lost.
    public partial class FIFeatureUtil
    {
        /// <summary>
        /// Fills the feature's faces with the faces of the given bodies (or faces) that carry the
        /// feature's tag, and returns them in gcFaceIds. The naming manager that knows them is native
        /// and holds no bodies here, so the feature gets no faces.
        /// </summary>
        public static unsafe void PopulateFeatureFaces(List<TagIdType> gcIds, FreewayFeature gcFeature, ref List<TagIdType> gcFaceIds)
        {
            gcFaceIds = new List<TagIdType>();
            foreach (TagIdType id in gcIds)
            {
                void* entity = FITagUtil.FIGetBodyFromTag(id);
                if (entity == null)
                {
                    entity = FITagUtil.FIGetFaceFromTag(id);
                }
                if (entity != null)
                {
                    foreach (TagIdType faceId in GetFeatureFaceTags(entity, gcFeature.FeatureId))
                    {
                        if (!gcFaceIds.Contains(faceId))
                        {
                            gcFaceIds.Add(faceId);
                            gcFeature.AddFace(faceId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts the original occurrence back into the pattern (RemovePatternOccurrences emptied the
        /// map when editing) and adds the copies the kernel made on the target bodies; the copies are
        /// known to the native naming manager only, so here the pattern holds the original occurrence.
        /// </summary>
        public static void PopulatePatternOccurrences(List<TagIdType> gcTargetBodyIds, FreewayPatternFeature gcPatternFeature, FreewayPatternOccurrence gcOriginalOccurrence, FIFreewayFeatureTransaction gcFeatureTransaction)
        {
            if (!gcPatternFeature.Occurrences.Contains(gcOriginalOccurrence))
            {
                gcPatternFeature.AddOccurrence(gcOriginalOccurrence);
            }
        }

        /// <summary>
        /// The body of the instance that the tool body meets: the kernel's body/body intersection,
        /// the lost native half. Null when none (always here: the stand-in kernel holds no bodies).
        /// </summary>
        public static unsafe Body GetIntersectingBodyInInstance(FreewayOccurrencePath instance, FIBody toolBody)
        {
            FreewayComponent component = instance.LeafFreewayComponent;
            if (component == null || toolBody == null || toolBody.GetBody() == null)
            {
                return null;
            }
            foreach (FreewayBody body in component.Bodies)
            {
                void* target = FITagUtil.FIGetBodyFromTag(body.Tag);
                if (target != null && BodiesIntersect(target, toolBody.GetBody()))
                {
                    return body;
                }
            }
            return null;
        }

        private static unsafe List<TagIdType> GetFeatureFaceTags(void* entity, int featureId)
        {
            List<TagIdType> faces = new List<TagIdType>();
            int count = GetFeatureFaceCount(entity, featureId);
            for (int i = 0; i < count; i++)
            {
                faces.Add(FITagUtil.FIGetEntityTag(GetFeatureFace(entity, featureId, i)));
            }
            return faces;
        }

        [DllImport(Module1.NativeModuleName)]
        private static extern unsafe int GetFeatureFaceCount(void* entity, int featureId);

        [DllImport(Module1.NativeModuleName)]
        private static extern unsafe void* GetFeatureFace(void* entity, int featureId, int index);

        [DllImport(Module1.NativeModuleName)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern unsafe bool BodiesIntersect(void* body1, void* body2);
    }
}

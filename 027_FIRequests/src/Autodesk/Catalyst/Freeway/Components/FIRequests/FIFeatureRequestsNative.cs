using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // Members the requests call. The native ones belong to the lost native
    // half and do not run here.
    public partial class FIRectangularPatternCreationRequest
    {
        /// <summary>Hands the native pattern feature its occurrences before it is deleted (native).</summary>
        [DllImport(Module1.NativeModuleName, EntryPoint = "WirePattern")]
        private static extern unsafe void WirePattern(UCRectangularPatternFeature* feature);
    }

    public partial class FIPrepareForEditingRequest
    {
        /// <summary>
        /// Frees the native feature tag manager; the pointer is nulled so a second call does nothing.
        /// </summary>
        unsafe void Cleanup()
        {
            if (m_TagMgr != null)
            {
                UMemory.Delete(m_TagMgr);
                m_TagMgr = null;
            }
        }
    }

    public abstract partial class FIToolCreatingFeatureModificationRequest
    {
        /// <summary>
        /// Whether one of the profile faces meets the placement face: the kernel's face/face
        /// intersection, the lost native half. Without the kernel's placement face nothing meets it.
        /// </summary>
        private unsafe bool DoesFacesIntersectWithFace(TagIdType placementFace, Matrix3d placementFaceTransf, Sketch profileSketch, Matrix3d sketchPathTransf, List<TagIdType> faceList, List<int> faceTypeList)
        {
            return FITagUtil.FIGetFaceFromTag(placementFace) != null && faceList.Count > 0
                && FacesIntersect(placementFace, faceList);
        }

        /// <summary>Whether one of the profile faces lies on the placement face (the kernel's test, as above).</summary>
        private unsafe bool DoesFacesCoincidentWithFace(TagIdType placementFace, Matrix3d placementFaceTransf, Sketch profileSketch, Matrix3d sketchPathTransf, List<TagIdType> faceList, List<int> faceTypeList)
        {
            return FITagUtil.FIGetFaceFromTag(placementFace) != null && faceList.Count > 0
                && FacesCoincident(placementFace, faceList);
        }

        private static unsafe bool FacesIntersect(TagIdType placementFace, List<TagIdType> faceList)
        {
            void* placement = FITagUtil.FIGetFaceFromTag(placementFace);
            foreach (TagIdType face in faceList)
            {
                void* profile = FITagUtil.FIGetFaceFromTag(face);
                if (profile != null && KernelFacesIntersect(placement, profile))
                    return true;
            }
            return false;
        }

        private static unsafe bool FacesCoincident(TagIdType placementFace, List<TagIdType> faceList)
        {
            void* placement = FITagUtil.FIGetFaceFromTag(placementFace);
            foreach (TagIdType face in faceList)
            {
                void* profile = FITagUtil.FIGetFaceFromTag(face);
                if (profile != null && KernelFacesCoincident(placement, profile))
                    return true;
            }
            return false;
        }

        [DllImport(Module1.NativeModuleName, EntryPoint = "FacesIntersect")]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern unsafe bool KernelFacesIntersect(void* face1, void* face2);

        [DllImport(Module1.NativeModuleName, EntryPoint = "FacesCoincident")]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern unsafe bool KernelFacesCoincident(void* face1, void* face2);
    }
}

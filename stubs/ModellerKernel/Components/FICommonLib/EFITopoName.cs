// Stand-in for the modeller's kernel: kinds of topological entity name, as stored. The order is
// that of 026's ENameType, whose values FIEntityTrackManager.Save writes and Load reads back.
namespace Autodesk.Catalyst.Freeway.Components.FICommonLib
{
    public enum EFITopoName
    {
        EeEntityName,
        EeFaceEntityName,
        EeAdjFaceEntityName,
        EeBoundedFaceEntityName,
        EeBlendFaceEntityName,
        EeEdgeEntityName,
        EeVertexEntityName
    }
}

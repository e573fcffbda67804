namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    /// <summary>
    /// The level of hierarchy an entity name stands for; FIEntityTrackManager stores it ahead of
    /// the name.
    /// </summary>
    public enum ENameType
    {
        eEntityName,
        eFaceName,
        eAdjFaceName,
        eBoundedFaceName,
        eBlendFaceName,
        eEdgeName,
        eVertexName
    }

    /// <summary>
    /// How a name's geometry is matched; construction matching builds it from adjacent names.
    /// </summary>
    public enum EMatchScheme
    {
        eDefaultMatch,
        eConstructionMatch,
        // Matching against the B-rep only, not against its instances (089 asks for it).
        WithBRepNoInstances
    }

    /// <summary>
    /// Writes an entity name's tag pair into the name manager's native structure.
    /// </summary>
    internal static class NameTagHelper
    {
        public unsafe static void SetNameTag(NameTagData* nameTag, int primary, int secondary)
        {
            nameTag->Set(primary, secondary);
        }
    }
}

// Stand-in for the document service proxy: a component's role in the bill of materials; the callers use two names for normal.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public enum BOMStructureEnum
    {
        kBOMStructureNormal = 0,
        kNormalBOMStructure = kBOMStructureNormal,
        kPhantomBOMStructure = 1,
        kReferenceBOMStructure = 2,
        kPurchasedBOMStructure = 3,
        kInseperableBOMStructure = 4,
    }
}

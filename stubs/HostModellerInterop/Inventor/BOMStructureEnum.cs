// Stand-in for the host modeller's interop: a component's role in the bill of materials.
namespace Inventor
{
    public enum BOMStructureEnum
    {
        kDefaultBOMStructure = 1,
        kNormalBOMStructure = 2,
        kPhantomBOMStructure = 3,
        kReferenceBOMStructure = 4,
        kPurchasedBOMStructure = 5,
        kInseparableBOMStructure = 6,
    }
}

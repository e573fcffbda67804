// Stand-in for the host modeller's interop: the views of a bill of materials.
namespace Inventor
{
    public enum BOMViewTypeEnum
    {
        kModelDataBOMViewType = 1,
        kStructuredBOMViewType = 2,
        kPartsOnlyBOMViewType = 3,
    }
}

// Stand-in for the host modeller's interop: how a base quantity is counted.
namespace Inventor
{
    public enum BOMQuantityTypeEnum
    {
        kEachBOMQuantity = 1,
        kParameterBOMQuantity = 2,
    }
}

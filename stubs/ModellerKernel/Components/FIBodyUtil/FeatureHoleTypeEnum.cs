// Stand-in for the modeller's kernel: the kind of hole a hole feature attribute records.
namespace Autodesk.Catalyst.Freeway.Components.FIBodyUtil
{
    public enum FeatureHoleTypeEnum
    {
        COUNTERBORE
    }
}

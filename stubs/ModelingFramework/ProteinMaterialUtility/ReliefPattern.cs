// Stand-in for the material library: the relief pattern of a metal material.
namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public enum ReliefPattern
    {
        ReliefPattern_None,
        ReliefPattern_KnurlRelief,
        ReliefPattern_DiamondPlateRelief,
        ReliefPattern_CheckerPlateRelief
    }
}

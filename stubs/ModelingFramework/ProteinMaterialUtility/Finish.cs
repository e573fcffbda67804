// Stand-in for the material library: the surface finish of a metal material.
namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public enum Finish
    {
        FinishNone,
        Finish_Polished,
        Finish_SemiPolished,
        Finish_Satin,
        Finish_Brushed
    }
}

// Stand-in for the modelling framework: where a rendering style comes from.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public enum StyleClassification
    {
        NotSpecified,
        Predefined
    }
}

// Stand-in for the modelling framework: the client id and priority of the visibility attribute a
// display node's own graphics carry (151 and 21, as a body's visibility migration expects).
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum DisplayNodeAttributeSettings : byte
    {
        TypesVisibility = 151,
        TypesInvisibility = 21,
    }
}

// Stand-in for the modelling framework: what a manipulation changes while it is dragged.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Modifier
    {
    }
}

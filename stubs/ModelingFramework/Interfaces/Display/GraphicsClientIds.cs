// Stand-in for the modelling framework: the client id of the attributes a graphics factory puts on an
// entity's node.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum GraphicsClientIds : byte
    {
        Entities = 10,
    }
}

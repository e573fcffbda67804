// Stand-in for the modelling framework: the client id of attributes the framework puts on nodes for
// itself (the visibility of dynamic graphics).
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public enum ClientId : byte
    {
        DynamicVisibility = 12,
    }
}

// Stand-in for the modeller's interfaces: the names of the modeller's on-screen items.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names
{
    public static class UiNames
    {
        public const string PillClose = "PillClose";
    }
}

// Stand-in for the modelling framework: the identifiers of ribbon groups the framework and plug-ins share.
namespace Autodesk.Catalyst.Components.Interfaces.Names
{
    public static class RibbonGroups
    {
        public const string MaterialsForModel = "Catalyst-Group-Model-Materials";
    }
}

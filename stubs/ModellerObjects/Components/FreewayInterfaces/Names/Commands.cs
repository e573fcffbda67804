// Stand-in for the modeller's interfaces: the names of the modeller's commands, under which the
// plug-ins that make them register them.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names
{
    public static class Commands
    {
        public const string BoxCommand = "BoxCommand";
        public const string CylinderCommand = "CylinderCommand";
        public const string DeleteCommand = "DeleteCommand";
        public const string SphereCommand = "SphereCommand";
        public const string TorusCommand = "TorusCommand";
        public const string CommandResetLocale = "CommandResetLocale";
        public const string CommandWLFusCommunityHelp = "CommandWLFusCommunityHelp";
        public const string FileOpenFromMRUCommand = "FileOpenFromMRUCommand";
        public const string InsertComponentMoveCommand = "InsertComponentMoveCommand";
    }
}

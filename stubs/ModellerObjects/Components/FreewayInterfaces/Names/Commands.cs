// Stand-in for the modeller's interfaces: the names of the modeller's commands, under which the
// plug-ins that make them register them.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names
{
    public static class Commands
    {
        public const string CommandResetLocale = "CommandResetLocale";
        public const string CommandWLFusCommunityHelp = "CommandWLFusCommunityHelp";
        public const string FileOpenFromMRUCommand = "FileOpenFromMRUCommand";
        public const string InsertComponentMoveCommand = "InsertComponentMoveCommand";
    }
}

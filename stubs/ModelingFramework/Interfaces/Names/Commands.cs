// Stand-in for the modelling framework: the names of the framework's own commands, under which
// the command manager keeps them.
namespace Autodesk.Catalyst.Components.Interfaces.Names
{
    public static class Commands
    {
        public const string CommandAbout = "About";
        public const string CommandACShowMotion = "ACShowMotion";
        public const string CommandApplicationOptions = "ApplicationOptions";
        public const string CommandCIP = "CIP";
        public const string CommandExit = "Exit";
        public const string CommandLookAt = "LookAt";
        public const string CommandFileClose = "FileClose";
        public const string CommandPrint = "Print";
        public const string CommandPrintPreview = "PrintPreview";
        public const string CommandPrintSetup = "PrintSetup";
        public const string CommandRedo = "Redo";
        public const string CommandSelect = "Select";
        public const string CommandUndo = "Undo";
        public const string CommandViewHome = "ViewHome";
        public const string CommandZoomFit = "ZoomFit";
        public const string CommandHelp = "Help";
    }
}

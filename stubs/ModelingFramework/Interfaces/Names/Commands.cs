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
        public const string CommandACNavigationBar = "ACNavigationBar";
        public const string CommandACShowLastWheel = "ACShowLastWheel";
        public const string CommandACViewCube = "ACViewCube";
        public const string CommandConstrainedOrbit = "ConstrainedOrbit";
        public const string CommandCopy = "Copy";
        public const string CommandCut = "Cut";
        public const string CommandEmptyForModel = "EmptyForModel";
        public const string CommandOrientOrbit = "OrientOrbit";
        public const string CommandRenderingHiddenLine = "RenderingHiddenLine";
        public const string CommandRenderingRealistic = "RenderingRealistic";
        public const string CommandRenderingShaded = "RenderingShaded";
        public const string CommandRenderingShadedWithEdges = "RenderingShadedWithEdges";
        public const string CommandRenderingWireframe = "RenderingWireframe";
        public const string CommandRenderingWireframeModelEdges = "RenderingWireframeModelEdges";
        public const string CommandViewOrthographic = "ViewOrthographic";
        public const string CommandViewPerspective = "ViewPerspective";
        public const string CommandViewPerspectiveOrthoFaces = "ViewPerspectiveOrthoFaces";
        public const string CommandViewTerminate = "ViewTerminate";
        public const string CommandZoom = "Zoom";
        public const string CommandZoomPan = "ZoomPan";
        public const string CommandZoomPanCMB = "ZoomPanCMB";
        public const string CommandZoomSelected = "ZoomSelected";
        public const string CommandZoomWindow = "ZoomWindow";
    }
}

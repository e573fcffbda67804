// Stand-in for the modeller's lost command plug-ins: registers one command under each of their names that
// the ribbon (113), the glyphs (053) and the status bar's tray (057) name. Stop sketch does its work (StopSketchCommand); the others are
// plain (the framework's PlainCommand), since no part holds what they did.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.ModellerCommands
{
    public class ModellerCommandsPlugIn : IPlugIn
    {
        // The lost commands' names, in the order of the modeller's command table.
        private static readonly string[] sPlainCommands = new string[]
        {
            Names.Commands.BoxCommand,
            Names.Commands.CylinderCommand,
            Names.Commands.DeleteCommand,
            Names.Commands.SphereCommand,
            Names.Commands.TorusCommand,
            Names.Commands.ChangeFeatureToExtrudeCommand,
            Names.Commands.ChangeFeatureToHoleCommand,
            Names.Commands.ChangeFeatureToRevolveCommand,
            Names.Commands.DisolveFeatureCommand,
            Names.Commands.DissolveAllFeaturesCommand,
            Names.Commands.EditSketchCommand,
            Names.Commands.MaterialCommand,
            Names.Commands.NewSketchCommand,
            Names.Commands.PasteAutoCADGeomCommand,
            Names.Commands.RemoveAppearanceCommand,
            Names.Commands.BooleanCommand,
            Names.Commands.ChamferCommand,
            Names.Commands.CoincidentConstraintSketchingCommand,
            Names.Commands.CollinearConstraintSketchingCommand,
            Names.Commands.ConcentricConstraintSketchingCommand,
            Names.Commands.DragFilletEdgeCommand,
            Names.Commands.EditEdgeCommand,
            Names.Commands.EqualConstraintSketchingCommand,
            Names.Commands.ExtrudeCommand,
            Names.Commands.HorizontalConstraintSketchingCommand,
            Names.Commands.LockGeometrySketchCommand,
            Names.Commands.LoftCommand,
            Names.Commands.LookAtSketchGridCommand,
            Names.Commands.MidPointConstraintSketchingCommand,
            Names.Commands.MoveCommand,
            Names.Commands.ParallelConstraintSketchingCommand,
            Names.Commands.PerpendicularConstraintSketchingCommand,
            Names.Commands.PressPullCommand,
            Names.Commands.ReorientSketchCommand,
            Names.Commands.RevolveCommand,
            Names.Commands.SmoothConstraintSketchingCommand,
            Names.Commands.SweepCommand,
            Names.Commands.SymmetricConstraintSketchingCommand,
            Names.Commands.TangentConstraintSketchingCommand,
            Names.Commands.VerticalConstraintSketchingCommand,
            Names.Commands.Arc3PtSketchingCommand,
            Names.Commands.ArcCenter2PtSketchingCommand,
            Names.Commands.ChamferFeatureEditCommand,
            Names.Commands.Circle2PtSketchingCommand,
            Names.Commands.Circle2TangentRadiusSketchingCommand,
            Names.Commands.Circle3PtSketchingCommand,
            Names.Commands.Circle3TangentSketchingCommand,
            Names.Commands.CircleCenterRadiusSketchingCommand,
            Names.Commands.CircularPatternEditCommand,
            Names.Commands.CreatePointSketchingCommand,
            Names.Commands.CreateSketchDimensionCommand,
            Names.Commands.DraftFaceCommand,
            Names.Commands.EdgeEvaluationCommand,
            Names.Commands.EllipseCenter2PtSketchingCommand,
            Names.Commands.EnclosureCommand,
            Names.Commands.ExtendSketchCommand,
            Names.Commands.FRCommand,
            Names.Commands.FilletFeatureEditCommand,
            Names.Commands.FilletSketchCommand,
            Names.Commands.FormSymmetryCommand,
            Names.Commands.HoleFeatureEditCommand,
            Names.Commands.InsertEdgeCommand,
            Names.Commands.LineArcSketchingCommand,
            Names.Commands.OffsetSketchCommand,
            Names.Commands.PathPatternEditCommand,
            Names.Commands.PlanarizeCommand,
            Names.Commands.PolygonCircumscribedSketchCommand,
            Names.Commands.PolygonEdgeSketchCommand,
            Names.Commands.PolygonInscribedSketchCommand,
            Names.Commands.ProjectEdgesSketchingCommand,
            Names.Commands.Rectangle2PtSketchingCommand,
            Names.Commands.Rectangle3PtSketchingCommand,
            Names.Commands.RectangleCenterSketchingCommand,
            Names.Commands.RectangularPatternEditCommand,
            Names.Commands.SimulateUsingAlgorCommand,
            Names.Commands.SimulateUsingAlgorWSCommand,
            Names.Commands.SimulateUsingCFD,
            Names.Commands.SimulateUsingCFDWS,
            Names.Commands.SimulateUsingMoldflowCommand,
            Names.Commands.SimulateUsingMoldflowWSCommand,
            Names.Commands.SplineSketchingCommand,
            Names.Commands.ToggleAliasEditEdgeLockModeCommand,
            Names.Commands.ToggleAliasEditEdgeSymmetryCommand,
            Names.Commands.ToggleCurvatureCombCommand,
            Names.Commands.ToggleDimensionVisibleCommand,
            Names.Commands.ToggleSketchGeomConstraintVisibleCommand,
            Names.Commands.ToggleSketchGridCommand,
            Names.Commands.ToggleSnappingCommand,
            Names.Commands.TrimExtendSketchCommand,
            Names.Commands.ViewSnapBarCommand,
        };

        private Application mApplication;

        public string UniqueIdentifier
        {
            get { return "Freeway-ModellerCommands-PlugIn"; }
        }

        public PlugInFlags Flags
        {
            get { return PlugInFlags.None; }
        }

        public RegisteredTypeFactories RegisteredTypeFactories
        {
            get { return null; }
        }

        public IFrameworkSettings Settings
        {
            get { return null; }
        }

        public void OnActivate(IApplication application)
        {
            mApplication = application as Application;
        }

        public void OnDeactivate()
        {
        }

        public void OnCreateCommands()
        {
            Commands commands = mApplication.CommandManager.Commands;
            commands.Add(new StopSketchCommand(mApplication));
            foreach (string name in sPlainCommands)
                commands.Add(new PlainCommand(mApplication, name));
        }

        public void OnDestroyCommands()
        {
        }

        public void OnCreateUI()
        {
        }

        public void OnDestroyUI()
        {
        }

        public void OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }
    }
}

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
        public const string CommandSetLocale = "CommandSetLocale";
        public const string CommandWLFusOnLabs = "CommandWLFusOnLabs";
        public const string CommandWLInvFus = "CommandWLInvFus";
        public const string SetDocumentUnitsCommand = "SetDocumentUnitsCommand";
        public const string ActivateObjectCommand = "ActivateObjectCommand";
        public const string AddSearchEntToFavoritesCommand = "AddSearchEntToFavoritesCommand";
        public const string AllComponentVisibleCommand = "AllComponentVisibleCommand";
        public const string AssyEditConstraintCommand = "AssyEditConstraintCommand";
        public const string AssySuppressConstraintCommand = "AssySuppressConstraintCommand";
        public const string ChangeFeatureToExtrudeCommand = "ChangeFeatureToExtrudeCommand";
        public const string ChangeFeatureToHoleCommand = "ChangeFeatureToHoleCommand";
        public const string ChangeFeatureToRevolveCommand = "ChangeFeatureToRevolveCommand";
        public const string CommandCanvasBackGround = "CommandCanvasBackGround";
        public const string CommandCanvasCalibrate = "CommandCanvasCalibrate";
        public const string CommandCanvasTransparency = "CommandCanvasTransparency";
        public const string CommandEditCanvas = "CommandEditCanvas";
        public const string CommandEditCanvasInAliasSketch = "CommandEditCanvasInAliasSketch";
        public const string CommandNewCanvas = "CommandNewCanvas";
        public const string CommandPlaceCanvas = "CommandPlaceCanvas";
        public const string CommandSelect = "CommandSelect";
        public const string CommandUpdateCanvas = "CommandUpdateCanvas";
        public const string ComponentSaveAsCommand = "ComponentSaveAsCommand";
        public const string CopyObjectsCommand = "CopyObjectsCommand";
        public const string CutObjectsCommand = "CutObjectsCommand";
        public const string DisolveFeatureCommand = "DisolveFeatureCommand";
        public const string DissolveAllFeaturesCommand = "DissolveAllFeaturesCommand";
        public const string EditSketchCommand = "EditSketchCommand";
        public const string EnableVaultCommand = "EnableVaultCommand";
        public const string GroundComponentCommand = "GroundComponentCommand";
        public const string IsolateComponentCommand = "IsolateComponentCommand";
        public const string MakeComponentIndependentCommand = "MakeComponentIndependentCommand";
        public const string MaterialCommand = "MaterialCommand";
        public const string MoveToGroupCommand = "MoveToGroupCommand";
        public const string NamedViewCommand = "NamedViewCommand";
        public const string NewComponentCommand = "NewComponentCommand";
        public const string NewFavoriteFolderCommand = "NewFavoriteFolderCommand";
        public const string NewGroupCommand = "NewGroupCommand";
        public const string NewSketchCommand = "NewSketchCommand";
        public const string OffsetCommand = "OffsetCommand";
        public const string PasteAutoCADGeomCommand = "PasteAutoCADGeomCommand";
        public const string PasteNewComponentCommand = "PasteNewComponentCommand";
        public const string PasteObjectsCommand = "PasteObjectsCommand";
        public const string RedefineNamedViewCommand = "RedefineNamedViewCommand";
        public const string RemoveAppearanceCommand = "RemoveAppearanceCommand";
        public const string RemoveFromFavoritesCommand = "RemoveFromFavoritesCommand";
        public const string ReverseNormalCommand = "ReverseNormalCommand";
        public const string SliceGraphicsCommand = "SliceGraphicsCommand";
        public const string StitchCommand = "StitchCommand";
        public const string SuppressPatternOccurrenceCommand = "SuppressPatternOccurrenceCommand";
        public const string ThickenCommand = "ThickenCommand";
        public const string ToggleVisibilityCommand = "ToggleVisibilityCommand";
        public const string UnIsolateComponentCommand = "UnIsolateComponentCommand";
        public const string UnstitchCommand = "UnstitchCommand";
        public const string ValidateCommand = "ValidateCommand";
        public const string ViewBrowserCommand = "ViewBrowserCommand";
    }
}

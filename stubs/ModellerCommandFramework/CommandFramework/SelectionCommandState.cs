// Stand-in for the modeller's command layer: a command state that collects a selection. Its filters
// say what may be picked; Select adds a pick and tells the interactor (ChangedSelection, then
// SelectionComplete when the minimum is reached and the state takes no more). The callers were
// built against several framework versions, so every filter spelling any part uses is here.
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class SelectionCommandState : FreewayCommandState
    {
        [Flags]
        public enum SelectionCmdStateFilter : long
        {
            None = 0,
            ALLOW_ONLY_FACES = 1L << 0,
            ALLOW_ONLY_FLAT_FACES = 1L << 1,
            ALLOW_SELECTION_IN_MULTIOCC_MULTIPART_ASSY = 1L << 2,
            Any = 1L << 3,
            BODY_FACE = 1L << 4,
            BODY_FACE_SELECTION = 1L << 5,
            BODY_OCCURRENCE = 1L << 6,
            BODY_SKIN_SELECTION = 1L << 7,
            BODY_VERTEX = 1L << 8,
            BROWSER_SELECTION_ONLY = 1L << 9,
            Body = 1L << 10,
            BodyEntityType = 1L << 11,
            CMDSTATE_FILTER_BODY = 1L << 12,
            CMDSTATE_FILTER_COMPONENT_INST = 1L << 13,
            CMDSTATE_FILTER_COMPONENT_RECURSIVE = 1L << 14,
            CMDSTATE_FILTER_EDGE = 1L << 15,
            CMDSTATE_FILTER_FACE = 1L << 16,
            CMDSTATE_FILTER_OCC_PATH = 1L << 17,
            CMDSTATE_FILTER_WORKAXIS = 1L << 18,
            CMDSTATE_FILTER_WORKPLANE = 1L << 19,
            CMDSTATE_FILTER_WORKPOINT = 1L << 20,
            CoilFace = 1L << 21,
            CompInstanceRequired = 1L << 22,
            Component = 1L << 23,
            ComponentInstance = 1L << 24,
            Constraint = 1L << 25,
            ConstraintAll = 1L << 26,
            ConstraintCircularFace = 1L << 27,
            CurvesFilter = 1L << 28,
            DRAWING_SHEET_SELECTION = 1L << 29,
            DrivingDimension = 1L << 30,
            EDGE = 1L << 31,
            EDGE_OR_CURVE_UNLINKED_OR_LINKED = 1L << 32,
            E_FACE_CONICAL = 1L << 33,
            E_FACE_CYLINDRICAL = 1L << 34,
            E_FACE_PLANAR = 1L << 35,
            E_PARTITONABLE = 1L << 36,
            E_PATTERN_COPY_BODY = 1L << 37,
            Edge = 1L << 38,
            Edge1D = 1L << 39,
            EdgeFilter = 1L << 40,
            EdgeSelectable = 1L << 41,
            EdgesFilter = 1L << 42,
            ExecutionEnvironment = 1L << 43,
            FACE = 1L << 44,
            FISURFACE = 1L << 45,
            FREEWAY_GLYPH_SELECTION = 1L << 46,
            FREEWAY_SOLIDS_FLAT = 1L << 47,
            FREEWAY_SOLIDS_THICK = 1L << 48,
            FREEWAY_WORKPLANES = 1L << 49,
            Face = 1L << 50,
            FaceEntityType = 1L << 51,
            FaceSelectable = 1L << 52,
            Faces = 1L << 53,
            FacesFilter = 1L << 54,
            Feature = 1L << 55,
            GeneralEdgeFilter = 1L << 56,
            IsFaceSelected = 1L << 57,
            IsPartInstance = 1L << 58,
            MESH_PATTERN_OCCURRENCE = 1L << 59,
            MODELS = 1L << 60,
            MODEL_BODY = 1L << 61,
            NonTangentEdge = 1L << 62,
            OCCURRENCE = 1L << 0,
            OccurrenceFilter = 1L << 1,
            SCSF_FACE = 1L << 2,
            SCSF_SKETCH_LINE = 1L << 3,
            SCSF_WORK_AXIS = 1L << 4,
            SCSF_WORK_PLANE = 1L << 5,
            SCSF_WORK_POINT = 1L << 6,
            SELECTIONCMDSTATE_OBJFILTER_EDGE = 1L << 7,
            SELECTIONCMDSTATE_OBJFILTER_FACE = 1L << 8,
            SELECT_PREVIEW = 1L << 9,
            SKETCH_POINT = 1L << 10,
            SKETCH_POINT_LINKED = 1L << 11,
            SKETCH_WP_SELECTION = 1L << 12,
            SURFACE_CYLINDER = 1L << 13,
            SelCmdStateFilter_Components = 1L << 14,
            SelectComponentInstance = 1L << 15,
            SelectionAllowAny = 1L << 16,
            SelectionCmdFilterEdge = 1L << 17,
            SelectionCmdFilterSketchLine = 1L << 18,
            SelectionCmdFilterWorkAxis = 1L << 19,
            SelectionCmdStateFilter_CMP = 1L << 20,
            Silhouette = 1L << 21,
            Sketch = 1L << 22,
            SketchCurve = 1L << 23,
            SketchGeometry = 1L << 24,
            StraightLine = 1L << 25,
            SurfaceGroup = 1L << 26,
            TangentEdge = 1L << 27,
            VertexSelectable = 1L << 28,
            WORK_POINT = 1L << 29,
            WorkAxis = 1L << 30,
            WorkPlane = 1L << 31,
            WorkPlaneFace = 1L << 32,
            WorkPlaneFilter = 1L << 33,
            WorkPlaneRequired = 1L << 34,
            WorkPlaneSelectable = 1L << 35,
            eBodyFilter = 1L << 36,
            eEdgeFilter = 1L << 37,
            eFaceFilter = 1L << 38,
            eInferredAlgEntity = 1L << 39,
            eInferredFreewayWorkPlane = 1L << 40,
            eOnlyDefault = 1L << 41,
            eSketchEdgeFilter = 1L << 42,
            eWorkPlaneFilter = 1L << 43,
            ekFILTER_ASMPART = 1L << 44,
            ekFILTER_DOT = 1L << 45,
            ekFILTER_EDGE = 1L << 46,
            ekFILTER_FACE = 1L << 47,
            ekFILTER_FEATURE_FACE = 1L << 48,
            ekFILTER_FEATURE_PLANE = 1L << 49,
            ekFILTER_LOOP = 1L << 50,
            ekFILTER_NO_SWITCH = 1L << 51,
            kFilterCylindricalConicalFacesEdgesAndAxes = 1L << 52,
            kFilterFacesCylindricalConical = 1L << 53,
            kFilterFacesPlanarCylindricalConicalEdgesPlanesAxes = 1L << 54,
            kSelectionCmdStateFilterBodyEdge = 1L << 55,
            kSelectionCmdStateGeomFilterApplyToPrevConstrainedPlane = 1L << 56,
            kSelectionFilterActiveSelectionSet = 1L << 57,
            kSelectionFilterAllowView = 1L << 58,
            kSelectionFilterPick = 1L << 59,
            kSelectionFilterWindow = 1L << 60,
            scsFace = 1L << 61,
            scsSketchArc = 1L << 62,
            scsSketchPoint = 1L << 0,
            scsVertex = 1L << 1,
            scsWorkCircularEdge = 1L << 2,
            scsWorkFace = 1L << 3,
            scsWorkPlane = 1L << 4,
            scsWorkPoint = 1L << 5,
        }

        [Flags]
        public enum SelectionCmdStateBodyTypeFilter : long
        {
            ALL = 1L << 0,
            ANY_BODYTYPE = 1L << 1,
            All = 1L << 2,
            Any = 1L << 3,
            EmptyState = 0,
            FISURFACE = 1L << 5,
            NONE = 0,
            Nil = 0,
            None = 0,
            OnlyBaseComponentBody = 1L << 9,
            SCSBT_FDXMODEL = 1L << 10,
            SELECTIONCMDSTATE_BODYTYPEFILTER_NONE = 0,
            SelCmdStateBodyTypeFilter_None = 0,
            SelectionCmdSateBodyTypeFilter_PART = 1L << 13,
            SelectionCmdStateBodyTypeFilterNone = 0,
            SolidWireFlatnessMustMatch = 1L << 15,
            Surface = 1L << 16,
            eAnyBodyFilter = 1L << 17,
            ePreviewBodyType = 1L << 18,
            eSurfaceBodyFilter = 1L << 19,
            kSelectionCmdStateBodyTypeFilterNone = 0,
            kSelectionFilterBodyType_Surface = 1L << 21,
            scsNothing = 0,
        }

        /// <summary>More filters of the framework version 133 was built against.</summary>
        [Flags]
        public enum SelectionCmdStateFilter2 : long
        {
            None = 0,
            BODY_FACE_SELECTION_SURFACE_ONLY = SelectionCmdStateFilter.BODY_FACE_SELECTION,
        }

        private readonly string mName;

        /// <summary>The filter for straight edges (lines).</summary>
        public const SelectionCmdStateFilter sCmdStateFilterForEdges_Line = SelectionCmdStateFilter.EdgeFilter;

        private readonly FreewaySelectionSet mSelectionSet = new FreewaySelectionSet();
        private SelectionCmdStateFilter mFilter;
        private SelectionCmdStateBodyTypeFilter mBodyTypeFilter;

        public SelectionCommandState(Application application, FreewayCmdInteractor interactor, string name, bool notify)
            : base(application, interactor)
        {
            mName = name;
            UniqueIdentifier = name;
            // a pick the command moves into the state (from another) while it handles an event is a pick in this state
            mSelectionSet.PickAdded += delegate (PathedObject pick) { if (Handling) Notify(SelectionCommandStateEventArgs.SelectionStateContext.ChangedSelection, pick); };
        }

        /// <summary>true: picks gather until the user ends the selection; false: a pick replaces the last; left unset
        /// (as 085's, 106's add constraint and most of 133's and 139's states are): picks gather, each ending the selection.</summary>
        public bool? MultiSelection { get; set; }

        /// <summary>How many picks the command needs before the state is satisfied.</summary>
        public int MinSelectionNumForCommand { get; set; } = 1;

        public Image IconSatisfied { get; set; }
        public Image IconUnSatisfied { get; set; }
        public Image IconDisabled { get; set; }

        public SelectionCmdStateFilter Filter
        {
            get { return mFilter; }
        }

        public SelectionCmdStateBodyTypeFilter BodyTypeFilter
        {
            get { return mBodyTypeFilter; }
        }

        public void SetSelectionCmdStateFilter(SelectionCmdStateFilter filter)
        {
            mFilter = filter;
        }

        public void SetSelectionCmdStateBodyTypeFilter(SelectionCmdStateBodyTypeFilter filter)
        {
            mBodyTypeFilter = filter;
        }

        public SelectionSet GetSelectionSet()
        {
            return mSelectionSet;
        }

        /// <summary>Where the selection was picked, or null.</summary>
        public Autodesk.Catalyst.Components.Display.Common.PickItem GetPickItem(PathedObject selection)
        {
            return mSelectionSet.GetPickItem(selection);
        }

        /// <summary>Whether the state has the picks it needs.</summary>
        public bool IsSatisfied
        {
            get { return mSelectionSet.Count >= MinSelectionNumForCommand; }
        }

        /// <summary>A pick (with where it was picked, or null): a state set to single selection replaces its
        /// pick, one that states a MaximumSelectionAllowed its oldest once it holds that many; a multi-selection
        /// state, one that needs more than one pick or one left unset adds it.</summary>
        public void Select(PathedObject selection, Autodesk.Catalyst.Components.Display.Common.PickItem pickItem)
        {
            Add(selection, pickItem);
            Notify(SelectionCommandStateEventArgs.SelectionStateContext.ChangedSelection, selection);
            if (IsSatisfied && MultiSelection != true)
                Notify(SelectionCommandStateEventArgs.SelectionStateContext.SelectionComplete, selection);
        }

        /// <summary>Adds a pick as Select keeps it (see Select).</summary>
        private void Add(PathedObject selection, Autodesk.Catalyst.Components.Display.Common.PickItem pickItem)
        {
            if (MultiSelection != true && MinSelectionNumForCommand < 2 && (MultiSelection == false || MaximumSelectionAllowed > 0))
            {
                PathedObject[] kept = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(mSelectionSet, mSelectionSet.Count + 1 - System.Math.Max(MaximumSelectionAllowed, 1)));
                mSelectionSet.Clear();
                foreach (PathedObject pick in kept)
                    mSelectionSet.Add(pick, mSelectionSet.GetPickItem(pick));
            }
            mSelectionSet.Add(selection, pickItem);
        }

        /// <summary>The command starts: a state that takes the document's selection takes up its picks in order
        /// (with where they were picked), keeping them as Select does (the newest when set to single selection);
        /// it reports that it started with them and that they were added, and its selection ends when they
        /// satisfy it.</summary>
        internal void TakeUpPreselection()
        {
            Document document = Application == null ? null : Application.ActiveDocument;
            if (!ValidForAutoSelect || document == null)
                return;
            FreewaySelectionSet picks = document.SelectionSet as FreewaySelectionSet;
            foreach (PathedObject selection in document.SelectionSet)
                Add(selection, picks == null ? null : picks.GetPickItem(selection));
            if (mSelectionSet.Count == 0)
                return;
            Notify(SelectionCommandStateEventArgs.SelectionStateContext.SELECTIONSTATE_STARTED, null);
            Notify(SelectionCommandStateEventArgs.SelectionStateContext.SelectiondAdded, null);
            if (IsSatisfied)
                Notify(SelectionCommandStateEventArgs.SelectionStateContext.SelectionComplete, null);
        }

        /// <summary>The user ends a multi-selection.</summary>
        public void CompleteSelection()
        {
            Notify(SelectionCommandStateEventArgs.SelectionStateContext.SelectionComplete, null);
        }

        /// <summary>The user presses Enter in the window to commit the picks (the commands that wait for it).</summary>
        public void PressEnter()
        {
            Notify(SelectionCommandStateEventArgs.SelectionStateContext.SELECT_ENTER_PRESSED, null);
        }

        /// <summary>The document's selection was changed by a pick in the model window: the state reports
        /// it as a model event (no selection when it was emptied).</summary>
        public void ModelSelectionChanged()
        {
            Document document = Application.ActiveDocument;
            Notify(document == null || document.SelectionSet.Count == 0
                ? SelectionCommandStateEventArgs.SelectionStateContext.NoSelection
                : SelectionCommandStateEventArgs.SelectionStateContext.ModelEvent, null);
        }

        private void Notify(SelectionCommandStateEventArgs.SelectionStateContext context, PathedObject last)
        {
            SelectionCommandStateEventArgs args = new SelectionCommandStateEventArgs();
            args.mSelectionSet = mSelectionSet;
            args.mSelectionStateContext = context;
            args.mLastSelection = last == null ? null : new Autodesk.Catalyst.Components.Framework.Selections.Selection(last);
            Fire(args);
        }

        /// <summary>Whether the state is the one active when the command starts.</summary>
        public bool DefaultActive { get; set; }

        /// <summary>Whether the preview waits for a valid selection.</summary>
        public bool ValidSelectionEssentialForCmdPreview { get; set; } = true;

        /// <summary>What the state knows of a picked entity: a face or edge with its kernel tag.</summary>
        public SelectedEntityInformation GetSelectedEntityInfo(PathedObject selection)
        {
            Autodesk.Catalyst.Components.Body.Objects.Entity entity = selection == null ? null : selection.Object as Autodesk.Catalyst.Components.Body.Objects.Entity;
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayProviderInformationForFace face = entity == null ? null : entity.ProviderInformation as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayProviderInformationForFace;
            if (face != null)
                return new SelectedFaceInformation(selection, face.mFaceID);
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayProviderInformationForEdge edge = entity == null ? null : entity.ProviderInformation as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayProviderInformationForEdge;
            if (edge != null)
                return new SelectedEdgeInformation(selection, edge.mEdgeID);
            return selection == null ? null : new SelectedEntityInformation(selection);
        }

        /// <summary>Hands over to the interactor's next selection state.</summary>
        public void ActivateNextSelectionState()
        {
            bool found = false;
            foreach (FreewayCommandState state in Interactor.CommandStates)
            {
                if (state == this)
                {
                    found = true;
                    continue;
                }
                if (found && state is SelectionCommandState)
                {
                    DeactivateCommandState(false);
                    state.ActivateCommandState();
                    return;
                }
            }
        }

        /// <summary>The most objects the state takes, the oldest giving way (0: no limit; one when set to single selection).</summary>
        public int MaximumSelectionAllowed { get; set; }

        /// <summary>What a window (area) selection may pick while the state is active.</summary>
        public SelectionCmdStateFilter WindowSelectionFilter { get; private set; }

        public void SetCmdWindowSelectionFilter(SelectionCmdStateFilter filter)
        {
            WindowSelectionFilter = filter;
        }

        /// <summary>Whether the state draws its own graphics for its picks.</summary>
        public bool CreatesSelectionGraphics { get; set; }

        /// <summary>Whether the state takes the document's selection when the command starts.</summary>
        public bool ValidForAutoSelect { get; set; } = true;
    }
}

// Stand-in for the modeller's command layer: what happened to a selection state (the spellings of
// every framework version the parts were built against), its selection so far and the last pick.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class SelectionCommandStateEventArgs : CommandStateEventArgs
    {
        public enum SelectionStateContext
        {
            Aborted,
            Accept,
            AddMultiples,
            Back,
            CLEAR,
            COMMAND_ABORTED,
            ChangedSelection,
            CompleteSelection,
            CompleteSelectionIgnored,
            Continue,
            ContinueReentering,
            Create,
            CtrlKeyAppendSelection,
            DESELECT,
            Deselected,
            Dropdown,
            DynamicSelectionChange,
            DynamicValidPickMade,
            E_RE_SELECT,
            E_RE_SELECT_CLEAR,
            E_SELECT,
            E_SELECT_QUERY,
            E_UNSELECT_ALL,
            E_UNSELECT_APARAMETER,
            E_UN_SELECT,
            Entering,
            EscapeKeyPressedQuery,
            ExecutableSelectionSet,
            Exit,
            ExitUIKeepPreviewState,
            Highlight,
            KEY,
            LastSelectionCleared,
            LastSelectionRemoved,
            ModelEvent,
            NoSelection,
            None,
            PAIR_PICK,
            PRESELECT,
            PREVIEWPAIR_PICK,
            PathQuery,
            PostSelectionChange,
            PostSelectionSetChangeValidateSelection,
            PreSelect,
            PreSelection,
            PreSelectionChange,
            PreSelectionCommandTerminationValidateSelection,
            PreSelectionSetChangeValidateSelection,
            Preselect,
            Reject,
            Removing,
            RequestInvocation,
            SELECT,
            SELECTIONSTATE_CANCELLED,
            SELECTIONSTATE_COMPLETED,
            SELECTIONSTATE_ERROR,
            SELECTIONSTATE_EXTERNALCHANGE,
            SELECTIONSTATE_LAST,
            SELECTIONSTATE_PRESELECTED,
            SELECTIONSTATE_STARTED,
            SELECTION_CHANGE,
            SELECT_ENTER_OR_RIGHT_MOUSE_BUTTON_CLICKED,
            SELECT_ENTER_PRESSED,
            SELECT_PREVIEWFINISH,
            SELECT_TIMEOUT,
            SEL_STATE_CONTEXT_ENTITY_SELECTED_AMONG_OTHER_SELECTIONS,
            SEL_STATE_CONTEXT_ENTITY_UNSELECTED,
            SEL_STATE_CONTEXT_SELECTION_FILTER_QUERY,
            SEL_STATE_CONTEXT_SELSTATE_BEGIN,
            SEL_STATE_CONTEXT_SELSTATE_END,
            START,
            SelectLocateTimedOut,
            SelectionChanged,
            SelectionCleared,
            SelectionCommitted,
            SelectionComplete,
            SelectionEvent_Cancel,
            SelectionEvent_Clear,
            SelectionEvent_Query,
            SelectionPermissionQuery,
            SelectionPreAddHighlight,
            SelectionPreFilter,
            SelectionPreHightlight,
            SelectionPreRemoveHighlight,
            SelectionProSelect,
            SelectionSetClear,
            SelectionSetRemove,
            SelectionStateChanged,
            SelectionStatePrimaryExit,
            SelectionStateUnDo,
            SelectionUncommitted,
            SelectiondAdded,
            TerminatedWithoutSelection,
            UncertainSelectionRejected,
            UndoStepExecuted,
            UpdatedSelection,
            UserInput,
            UserInputQueryContextInit,
            UserInputQueryContextOptionChanged,
            UserInputQueryContextPermitChanged,
            UserInputQueryContextTerm,
            UserInputRightClick,
            UserInputTransientStateChanged,
            ValidateSelectionFirstTime,
            ValidateSelectionNoPrompting,
            WINDOWSELECT_CLEAR,
            WINDOWSELECT_PREVIEWFINISH,
            eComplete,
            eDropped,
            eGetPermittedObject,
            eIsSelectionFinished,
            eSelectionCancelled,
            eSelectionRemoved,
            eSelectionStateAdd,
            eSelectionStateClear,
            eSelectionStateRemove,
            eTerminateAndRestart,
            eTwoOrMoreSelectionCandidatesAtCursor,
            kAccepted,
            kDeactivated,
            kQueryIntersection,
            kSelectionModificationAboutToCommit,
            kSelectionModificationAccepting,
            kSelectionModificationCommitted,
            kSelectionModificationPreviewed,
            kSelectionModificationPrevious,
            kSelectionModificationRejected,
            kSelectionModificationSetCleared,
            kSelectionStateDoneSelection,
            kSelectionStateOwnedSelectionProcessing,
            kSelectionStatePostSelection,
            kSelectionStateRemoveSelection,
            scsCMActivation,
            scsMinimumForSelCmdAchieved,
            // the spelling of a pick changing the selection in the framework version part 043 was built against
            SELECTION_CHANGED = ChangedSelection,
            // the spelling of a pick changing the selection in the framework version part 047 was built against
            SELECTIONSTATE_CHANGED = ChangedSelection,
            // the spelling of a pick changing the selection in the framework version part 085 was built against
            E_SELECT_CLEAR = ChangedSelection,
            // the spelling of the selection's end (a pick made, or a selection taken up) in the framework version part
            // 133's stitch was built against
            SELECT_FINISH = SelectionComplete,
            // the spellings of a pick changing the selection in the framework versions part 133's commands
            // were built against (extend, validate, sculpt, unstitch, offset, thicken, trim)
            kSelectionStateAddSelection = ChangedSelection,
            LastSelectionAdded = ChangedSelection,
            eSelectionStateChanged = ChangedSelection,
            SelectionSetAdd = ChangedSelection,
            CompleteSelectionAccepted = ChangedSelection,
            kSelectionModificationAccepted = ChangedSelection,
            eSelectionAdded = ChangedSelection,
            // the spelling of a pick changing the selection in the framework version part 139's two-planes
            // axis and plane and face-axis point were built against
            SELECTION = ChangedSelection,
            // the spelling of a pick changing the selection in the framework version part 139's two-axis plane was built against
            UserInputSelectionModified = ChangedSelection,
            // the spelling of a pick changing the selection in the framework version part 139's point-axis plane and
            // normal-to-face axis were built against (their SelectionChanged is a change they let pass)
            ValidPickMade = ChangedSelection,
            // the spelling of the selection's end in the framework version part 106's edit constraint was built against
            SelectionEvent_End = SelectionComplete,
            // the spelling of the selection's end (a pick made, or a selection taken up) in the framework version part 106's add
            // constraint was built against
            kSelectionExists = SelectionComplete,
            // the spelling of the selection's end in the framework version part 061's slice graphics was built against
            TerminatedWithSelection = SelectionComplete,
            // the spelling of a selection made (a pick satisfying the state, or a selection taken up), which is committed at
            // once, in the framework version part 133's reverse normal was built against
            SelectionStateStart = SelectionComplete,
            // the spelling of a pick made in the framework version part 133's replace face was built against
            SEL_STATE_CONTEXT_ENTITY_SELECTED_REPLACING_PREV_SELECTION = ChangedSelection,
            // the spelling of a pick made in the framework version part 050's paste of a face set was built against
            Addition = ChangedSelection,
            // the spellings of the selection's end in the framework versions part 139's center point, three points plane,
            // three planes point and normal axis point were built against
            SingleSelectionDone = SelectionComplete,
            scsDone = SelectionComplete,
            // the spellings of a pick changing the selection and of the selection's end in the framework version part 139's
            // tangent (cylindrical face) plane was built against
            SelChanged = ChangedSelection,
            QueryComplete = SelectionComplete,
            // the spelling of a pick changing the selection in the framework version part 139's angular plane was built against
            SelectionChanging = ChangedSelection,
            // the spelling of a pick made in the framework version part 139's two-edges point was built against (it waits
            // for the second)
            Next = ChangedSelection,
            // the spellings of a pick made and of a selection taken up in the framework version part 139's on-path plane was
            // built against
            Interactive = ChangedSelection,
            SelectionStateContextInvocation = SelectionComplete,
            // the spelling of a pick made (which the command confirms) in the framework version part 106's assemble was built against
            EscapeKeyPressed = ChangedSelection
        }

        public Autodesk.Catalyst.Components.Framework.Objects.SelectionSet mSelectionSet;
        public SelectionStateContext mSelectionStateContext;
        public Autodesk.Catalyst.Components.Framework.Selections.Selection mLastSelection;
        /// <summary>The framework's selection event behind this one, when there is one.</summary>
        public object mSelectionEventContext;
    }
}

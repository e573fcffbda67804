// Stand-in for the modeller's command layer: the interactor that runs a FreewayCommand in a
// document. It holds the command's states (selections, values), hands their events to
// CommandStateEventSink, and on apply validates the inputs and executes the command's request. The
// changes applied in one step (up to a committed step or the end) are one undo item (the command's).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public abstract class FreewayCmdInteractor : Interactor
    {
        protected List<FreewayCommandState> mCommandStates = new List<FreewayCommandState>();
        protected bool mbSupportsEntityInferencing;
        protected bool mbAllowCommandSelModeToHandleEsc = true;
        private readonly Application mApplication;
        private readonly FreewayDocument mDocument;
        private bool mEnded;
        private bool mTransacting;
        /// <summary>Set when a starting command ends this one: the document's selection is then that command's.</summary>
        internal bool mbKeepSelectionOnEnd;

        protected FreewayCmdInteractor(Application application, FreewayDocument document, Command command)
            : base(command)
        {
            mApplication = application;
            mDocument = document;
        }

        public Application Application
        {
            get { return mApplication; }
        }

        public FreewayDocument Document
        {
            get { return mDocument; }
        }

        /// <summary>Whether each preview is its own undo step.</summary>
        public bool IncrementPreviewWithUndo { get; set; } = true;

        /// <summary>The command's states, in the order they were added.</summary>
        public IList<FreewayCommandState> CommandStates
        {
            get { return mCommandStates; }
        }

        /// <summary>The status of the last request executed.</summary>
        public FreewayStatus LastStatus { get; private set; }

        /// <summary>Creates the command states and activates the first, which takes up a selection made before
        /// the command (also when the interactor is begun itself).</summary>
        public override void OnBegin()
        {
            CreateCommandStates();
            if (mCommandStates.Count > 0)
            {
                mCommandStates[0].ActivateCommandState();
                if (mCommandStates[0] is SelectionCommandState)
                    ((SelectionCommandState)mCommandStates[0]).TakeUpPreselection();
            }
            for (int i = 1; i < mCommandStates.Count; i++)
                if (mCommandStates[i].ActiveWithOthers)
                    mCommandStates[i].ActivateCommandState();
            OnPostCommandStatesActivation();
        }

        public virtual void OnEnd(ReasonsForEnding reason)
        {
        }

        /// <summary>Whether the document's selection is cleared when the command ends.</summary>
        public virtual bool ClearSelectionOnEnd()
        {
            return true;
        }

        protected virtual void CreateCommandStates()
        {
        }

        protected void AddCommandState(FreewayCommandState state)
        {
            mCommandStates.Add(state);
        }

        /// <summary>Receives the events of the command's states.</summary>
        public virtual void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
        }

        protected virtual bool ValidateInputsForRequest(bool preview)
        {
            return false;
        }

        protected virtual void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
        }

        /// <summary>Whether the inputs are complete, so the command can be applied.</summary>
        public bool IsReadyForApply { get; private set; }

        protected void ReadyForApply(bool ready)
        {
            IsReady = ready;
            IsReadyForApply = ready;
        }

        /// <summary>Executes the request when the inputs are valid; false when they are not.</summary>
        public bool Apply()
        {
            if (!ValidateInputsForRequest(false))
                return false;
            if (!mTransacting && mApplication != null)
            {
                mTransacting = true;
                mApplication.TransactionManager.StartMultiTransaction(mDocument, Command != null ? Command.UserName ?? Command.UniqueIdentifier : null);
            }
            FreewayStatus status = new FreewayStatus();
            ExecuteRequest(false, ref status);
            LastStatus = status;
            if (status.IsError() && mDocument != null)
                mDocument.ShowErrorGlyph(status);
            return true;
        }

        /// <summary>Applies the command and ends it.</summary>
        public void ApplyAndEndCommand()
        {
            Apply();
            OnApply();
            End(ReasonsForEnding.Applied);
        }

        public void CancelAndEndCommand()
        {
            End(ReasonsForEnding.Cancelled);
        }

        /// <summary>Drops the preview bodies the interactor's previews left (this stand-in keeps none).</summary>
        protected void ClearPreviewBodies()
        {
        }

        /// <summary>Brings the ribbon context page's controls up to date (this stand-in shows no context page).</summary>
        protected virtual void UpdateContextPageControls()
        {
        }

        /// <summary>Ends the interactor; one set to commit on its end (mbCommitOnEnd) applies its request first.</summary>
        public void End()
        {
            if (mbCommitOnEnd)
                Apply();
            End(ReasonsForEnding.Applied);
        }

        public override void End(ReasonsForEnding reason)
        {
            if (mEnded)
                return;
            mEnded = true;
            if (reason == ReasonsForEnding.Cancelled)
                OnCancel();
            if (mApplication != null)
                TakeKeys(false);
            foreach (FreewayCommandState state in mCommandStates)
                state.DeactivateCommandState(false);
            OnEnd(reason);
            EndUndoStep();
            if (mDocument != null && !mbKeepSelectionOnEnd && ClearSelectionOnEnd())
                mDocument.SelectionSet.Clear();
            Document document = mDocument ?? (mApplication != null ? mApplication.ActiveDocument : null);
            if (document != null && document.Interactors.ActiveInteractor == this)
                document.Interactors.Pop();
        }

        /// <summary>Called once the command's states are activated at the start.</summary>
        protected virtual void OnPostCommandStatesActivation()
        {
        }

        /// <summary>Called when the command is applied and ends.</summary>
        protected virtual void OnApply()
        {
        }

        /// <summary>Called when the command is cancelled.</summary>
        protected virtual void OnCancel()
        {
        }

        /// <summary>Whether the selection pill may show while the command runs.</summary>
        public virtual bool IsSelectionPillAllowed()
        {
            return true;
        }

        /// <summary>Key handling of the running command: it takes the keys of the documents' windows from its start
        /// to its end, each key (down and up) only while its document is the active one.</summary>
        internal void TakeKeys(bool take)
        {
            Autodesk.Catalyst.Components.Framework.Events.KeyboardEvents keyboardEvents = mApplication.EventManager.KeyboardEvents;
            if (take)
            {
                keyboardEvents.OnKeyboardEventKeyDown += KeyDownInActiveDocument;
                keyboardEvents.OnKeyboardEventKeyUp += KeyUpInActiveDocument;
            }
            else
            {
                keyboardEvents.OnKeyboardEventKeyDown -= KeyDownInActiveDocument;
                keyboardEvents.OnKeyboardEventKeyUp -= KeyUpInActiveDocument;
            }
        }

        private void KeyDownInActiveDocument(Autodesk.Catalyst.Components.Framework.Events.KeyboardEventContext context)
        {
            if (mApplication.ActiveDocument == mDocument)
                keyboardEvents_OnKeyboardEventKeyDown(context);
        }

        private void KeyUpInActiveDocument(Autodesk.Catalyst.Components.Framework.Events.KeyboardEventContext context)
        {
            if (mApplication.ActiveDocument == mDocument)
                KeyboardEvents_OnKeyboardEventKeyUp(context);
        }

        /// <summary>A key not yet taken, pressed while the command's document is the active one (TakeKeys hands on no other): Esc goes to OnEscKeyDown, Shift and Ctrl to theirs.</summary>
        protected virtual void keyboardEvents_OnKeyboardEventKeyDown(Autodesk.Catalyst.Components.Framework.Events.KeyboardEventContext context)
        {
            if (context.Handled)
                return;
            if (context.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                context.Handled = true;
                OnEscKeyDown();
            }
            else if (context.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.ShiftKey)
                context.Handled = OnShiftKeyDown();
            else if (context.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.ControlKey)
                context.Handled = OnCtrlKeyDown();
        }

        protected virtual void KeyboardEvents_OnKeyboardEventKeyUp(Autodesk.Catalyst.Components.Framework.Events.KeyboardEventContext context)
        {
        }

        /// <summary>The command state with this identifier, or null.</summary>
        protected FreewayCommandState GetCommandState(string uniqueIdentifier)
        {
            foreach (FreewayCommandState state in mCommandStates)
                if (state.UniqueIdentifier == uniqueIdentifier)
                    return state;
            return null;
        }

        /// <summary>The command state with this identifier as T, or null.</summary>
        protected T GetCommandState<T>(string uniqueIdentifier) where T : FreewayCommandState
        {
            return GetCommandState(uniqueIdentifier) as T;
        }

        /// <summary>Hands the document's result over to the application that invoked the modeller
        /// (the stand-in has no invoking application: it only records the document it was given).</summary>
        public static void ProcessForExternalApp(FreewayDocument document)
        {
            LastDocumentProcessedForExternalApp = document;
        }

        public static FreewayDocument LastDocumentProcessedForExternalApp { get; private set; }

        /// <summary>Activates the state whatever the active one is.</summary>
        protected void ActivateCommandStateExplicitly(FreewayCommandState state, bool notify)
        {
            if (state != null)
                state.ActivateCommandState();
        }

        /// <summary>Deactivates the state whatever the active one is.</summary>
        protected void DeactivateCommandStateExplicitly(FreewayCommandState state, bool notify)
        {
            if (state != null)
                state.DeactivateCommandState(notify);
        }

        /// <summary>The cursor shown over the view while the command runs.</summary>
        protected System.Windows.Forms.Cursor ActiveCursor
        {
            get { return System.Windows.Forms.Cursor.Current; }
            set { System.Windows.Forms.Cursor.Current = value; }
        }

        /// <summary>Which selection changes the running command lets through.</summary>
        public enum SelectionChangeAllowMode
        {
            None,
            SubObject,
            SelectByMainEditable,
            eDeferSelectionEventsInAction,
            ALL_MODULES,
            ALLOW_ALL = ALL_MODULES,
        }

        public SelectionChangeAllowMode CommandSelectionChangeMode { get; set; }

        /// <summary>Whether the previews reuse one temporary graphics node.</summary>
        public bool TemporaryGraphicsReusePreviewNode { get; set; }

        /// <summary>The preview bodies the command shows.</summary>
        protected FreewayPreviewBodies mTempGraphicsBodies;

        /// <summary>Takes the preview bodies away.</summary>
        protected void ClearAllPreviewBodies()
        {
            if (mTempGraphicsBodies != null)
                mTempGraphicsBodies.Target.Clear();
        }

        private readonly List<Autodesk.Catalyst.Components.Framework.Objects.Adorner> mPreviewAdorners = new List<Autodesk.Catalyst.Components.Framework.Objects.Adorner>();

        /// <summary>Shows an adorner with the preview.</summary>
        protected void AddPreviewAdorner(Autodesk.Catalyst.Components.Framework.Objects.Adorner adorner)
        {
            mPreviewAdorners.Add(adorner);
        }

        protected void ClearAllPreviewAdorners()
        {
            mPreviewAdorners.Clear();
        }

        /// <summary>The command is not offered again by "repeat last command".</summary>
        protected void IgnoreForRepeatCmd()
        {
            IgnoredForRepeat = true;
        }

        public bool IgnoredForRepeat { get; private set; }

        /// <summary>Commits the current step (its request runs for real) and stays in the command.</summary>
        protected void CommitStep()
        {
            Apply();
            EndUndoStep();
        }

        /// <summary>Makes the changes applied since the last step one undo item.</summary>
        private void EndUndoStep()
        {
            if (mTransacting)
                mApplication.TransactionManager.EndMultiTransactionOf(mDocument);
            mTransacting = false;
        }

        /// <summary>An interactor that ends by itself when another starts (not pushed under it).</summary>
        public virtual bool IsTransient()
        {
            return false;
        }

        /// <summary>Which marking menu the interactor shows on a right-click (0: the command layer's default).</summary>
        protected virtual int GetMMenuType()
        {
            return 0;
        }

        /// <summary>Shift pressed while the command runs; whether it was handled (the base handles nothing).</summary>
        protected virtual bool OnShiftKeyDown()
        {
            return false;
        }

        /// <summary>Ctrl pressed while the command runs; whether it was handled (the base handles nothing).</summary>
        protected virtual bool OnCtrlKeyDown()
        {
            return false;
        }

        /// <summary>Esc pressed while the command runs: the base cancels and ends the command.</summary>
        protected virtual void OnEscKeyDown()
        {
            CancelAndEndCommand();
        }

        /// <summary>Whether another interaction runs on top of this one.</summary>
        public bool IsSuspended { get; private set; }

        public override void OnSuspend()
        {
            IsSuspended = true;
        }

        public override void OnResume()
        {
            IsSuspended = false;
        }

        /// <summary>Starts the state over: its selections are dropped.</summary>
        protected void Reset(FreewayCommandState state)
        {
            SelectionCommandState selection = state as SelectionCommandState;
            if (selection != null && selection.GetSelectionSet() != null)
                selection.GetSelectionSet().Clear();
        }

        /// <summary>Set while a state's event is not to update the preview.</summary>
        protected bool mbIgnorePreviewForThisEvent;

        /// <summary>Whether the result is kept when the interactor ends.</summary>
        protected bool mbCommitOnEnd;

        /// <summary>Whether the interactor starts over after each result (creating one after another).</summary>
        public bool IsCyclic { get; set; }

        /// <summary>Keeps the result of this cycle (applies it); the interactor then takes the next inputs.</summary>
        protected void CommitCycle()
        {
            Apply();
        }
    }
}

// Stand-in for the modeller's command layer: one input of a command (a selection, a value). It
// sends what happens to it to its interactor's CommandStateEventSink.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public abstract class FreewayCommandState
    {
        private readonly Application mApplication;
        private readonly FreewayCmdInteractor mInteractor;

        protected FreewayCommandState(Application application, FreewayCmdInteractor interactor)
        {
            mApplication = application;
            mInteractor = interactor;
        }

        public Application Application
        {
            get { return mApplication; }
        }

        public FreewayCmdInteractor Interactor
        {
            get { return mInteractor; }
        }

        public string UniqueIdentifier { get; set; }

        /// <summary>The text the HUD shows for the state.</summary>
        public string Prompt { get; set; }

        public bool IsActive { get; private set; }

        /// <summary>The caption of the state's control on the command's ribbon context page.</summary>
        public string ControlText { get; set; }

        /// <summary>The ribbon group the state's control is put in.</summary>
        public string ControlRibbonGroupName { get; set; }

        /// <summary>Whether the state is active beside the others from the start (a dialog the command shows).</summary>
        public virtual bool ActiveWithOthers
        {
            get { return false; }
        }

        public virtual void ActivateCommandState()
        {
            IsActive = true;
        }

        public virtual void DeactivateCommandState(bool notify)
        {
            IsActive = false;
        }

        /// <summary>Hands the event to the interactor.</summary>
        protected void Fire(CommandStateEventArgs args)
        {
            bool handling = Handling;
            Handling = true;
            try
            {
                mInteractor.CommandStateEventSink(this, args);
            }
            finally
            {
                Handling = handling;
            }
        }

        /// <summary>Whether an interactor is handling a state's event (a pick it then moves into a state is that state's pick).</summary>
        protected static bool Handling { get; private set; }

        /// <summary>Whether the state is the active one.</summary>
        public bool Active
        {
            get { return IsActive; }
        }

        /// <summary>Whether the state is only offered while something is selected.</summary>
        public bool SelectionDependent { get; set; } = true;

        /// <summary>Whether the state's control can be used.</summary>
        public bool Enable { get; set; } = true;
    }
}

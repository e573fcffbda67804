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
            mInteractor.CommandStateEventSink(this, args);
        }
    }
}

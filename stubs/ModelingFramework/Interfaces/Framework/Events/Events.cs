// Stand-in for the modelling framework: base of an event source a plug-in adds to the
// application's event manager; its listeners are kept in one delegate, and it can be disabled.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Framework.Events
{
    public abstract class Events
    {
        private readonly IApplication mApplication;
        private bool mEnabled = true;

        protected Events(IApplication application)
        {
            mApplication = application;
        }

        public IApplication Application
        {
            get { return mApplication; }
        }

        public abstract string UniqueIdentifier { get; }

        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                    return;
                mEnabled = value;
                if (value)
                    OnEnabled();
                else
                    OnDisabled();
            }
        }

        protected Delegate IncrementListeners(Delegate current, Delegate listener)
        {
            return Delegate.Combine(current, listener);
        }

        protected Delegate DecrementListeners(Delegate current, Delegate listener)
        {
            return Delegate.Remove(current, listener);
        }

        protected abstract void OnEnabled();

        protected abstract void OnDisabled();
    }
}

// Stand-in for the modelling framework: the automation events ("Catalyst-Events-Automation"): a tool
// that drives or records the application hears which browser commands ran.
using System;
using Autodesk.Catalyst.Components.Framework.Objects;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class AutomationEvents : Events
    {
        public AutomationEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-Automation"; }
        }

        public event Action<AutomationBrowserEventContext> OnBrowserCommandExecuted;

        public void FireBrowserCommandExecuted(AutomationBrowserEventContext context)
        {
            if (OnBrowserCommandExecuted != null && Enabled)
                OnBrowserCommandExecuted(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}

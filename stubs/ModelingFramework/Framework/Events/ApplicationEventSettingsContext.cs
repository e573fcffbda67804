// Stand-in for the modelling framework: the application's settings of one kind have changed.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class ApplicationEventSettingsContext : ApplicationEventContext
    {
        public ApplicationEventSettingsContext(Application application, object settings)
            : base(application, application, EventContextTiming.After)
        {
            Settings = settings;
        }

        /// <summary>The settings object that changed.</summary>
        public object Settings { get; private set; }
    }
}

// Stand-in for the modelling framework: the user interface theme was changed.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Settings;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class ApplicationEventThemeChangedContext : ApplicationEventContext
    {
        public ApplicationEventThemeChangedContext(Application application, UITheme theme)
            : base(application, application, EventContextTiming.Immediate)
        {
            Theme = theme;
        }

        public UITheme Theme { get; private set; }
    }
}

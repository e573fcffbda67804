// Stand-in for the modelling framework: the application's events that its host raises (idle,
// timer, theme changed).
using System;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class ApplicationEvents
    {
        public event Action<ApplicationEventIdleContext> OnApplicationIdle;
        public event Action<ApplicationEventContext> OnApplicationTimer;
        public event Action<ApplicationEventThemeChangedContext> OnThemeChanged;

        public void FireApplicationIdle(ApplicationEventIdleContext context)
        {
            if (OnApplicationIdle != null)
                OnApplicationIdle(context);
        }

        public void FireApplicationTimer(ApplicationEventContext context)
        {
            if (OnApplicationTimer != null)
                OnApplicationTimer(context);
        }

        public void FireThemeChanged(ApplicationEventThemeChangedContext context)
        {
            if (OnThemeChanged != null)
                OnThemeChanged(context);
        }
    }
}

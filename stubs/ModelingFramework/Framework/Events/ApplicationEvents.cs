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
        public event ApplicationEventContextHandler OnApplicationEventReady;
        public event ApplicationEventContextHandler OnApplicationEventClose;
        public event ApplicationEventContextHandler OnEnvironmentChanged;
        public event ApplicationEventProcessCommandLineContextHandler OnApplicationEventProcessCommandLine;
        public event ApplicationEventSettingChangedHandler OnApplicationEventSettingsChanged;
        public event Action<Autodesk.Catalyst.Components.Framework.Objects.BrowserClipboardQueryContext> OnClipboardPastePermitted;
        public event ApplicationEventClipboardQueryContextHandler OnApplicationEventPastePermitted;
        public event ApplicationEventClipboardQueryContextHandler OnApplicationEventCopyPermitted;
        public event ApplicationEventClipboardQueryContextHandler OnApplicationEventCutPermitted;
        public event ApplicationEventClipboardPasteContextHandler OnApplicationEventClipboardPaste;
        public event ApplicationEventClipboardCopyContextHandler OnApplicationEventClipboardCopy;
        public event ApplicationEventClipboardCutContextHandler OnApplicationEventClipboardCut;

        /// <summary>Asks the listeners whether the clipboard may be pasted (a listener sets IsPermitted).</summary>
        public void FireClipboardPastePermitted(Autodesk.Catalyst.Components.Framework.Objects.BrowserClipboardQueryContext context)
        {
            if (OnClipboardPastePermitted != null)
                OnClipboardPastePermitted(context);
            if (OnApplicationEventPastePermitted != null)
                OnApplicationEventPastePermitted(context);
        }

        /// <summary>Asks the listeners, one by one until one permits it, whether the document's selection may be cut
        /// (copied); a listener sets IsPermitted.</summary>
        public void FireCutPermitted(ApplicationEventClipboardQueryContext context)
        {
            FirePermitted(OnApplicationEventCutPermitted, context);
        }

        public void FireCopyPermitted(ApplicationEventClipboardQueryContext context)
        {
            FirePermitted(OnApplicationEventCopyPermitted, context);
        }

        private static void FirePermitted(ApplicationEventClipboardQueryContextHandler handlers, ApplicationEventClipboardQueryContext context)
        {
            if (handlers == null)
                return;
            foreach (ApplicationEventClipboardQueryContextHandler handler in handlers.GetInvocationList())
            {
                handler(context);
                if (context.IsPermitted)
                    return;
            }
        }

        /// <summary>The document's selection is cut (copied) to the clipboard: the listener that permitted it does it.</summary>
        public void FireClipboardCut(ApplicationEventClipboardCutContext context)
        {
            if (OnApplicationEventClipboardCut != null)
                OnApplicationEventClipboardCut(context);
        }

        public void FireClipboardCopy(ApplicationEventClipboardCopyContext context)
        {
            if (OnApplicationEventClipboardCopy != null)
                OnApplicationEventClipboardCopy(context);
        }

        /// <summary>The application has started: its plug-ins, menus and command line are in place.</summary>
        public void FireReady(ApplicationEventContext context)
        {
            if (OnApplicationEventReady != null)
                OnApplicationEventReady(context);
        }

        public void FireClose(ApplicationEventContext context)
        {
            if (OnApplicationEventClose != null)
                OnApplicationEventClose(context);
        }

        /// <summary>The application's environment (e.g. model or drawing) has changed.</summary>
        public void FireEnvironmentChange(ApplicationEventContext context)
        {
            if (OnEnvironmentChanged != null)
                OnEnvironmentChanged(context);
        }

        /// <summary>Hands the command line to its listeners, until one has handled it.</summary>
        public void FireProcessCommandLine(ApplicationEventProcessCommandLineContext context)
        {
            if (OnApplicationEventProcessCommandLine == null)
                return;
            foreach (ApplicationEventProcessCommandLineContextHandler handler in OnApplicationEventProcessCommandLine.GetInvocationList())
            {
                handler(context);
                if (context.Handled)
                    return;
            }
        }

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

// Stand-in for the drafting host's core application object: system variables, documents, main window, modal events.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        internal static readonly Dictionary<string, object> SystemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "ONLINESETTINGSSYNC", (short)0 },
            { "CPROFILE", "<<Unnamed Profile>>" },
            { "CMDACTIVE", (short)0 },
        };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static Window MainWindow { get; } = new Window();

        public static event EventHandler EnterModal;
        public static event EventHandler LeaveModal;

        public static object GetSystemVariable(string name)
        {
            if (!SystemVariables.ContainsKey(name))
                throw new ArgumentException("Unknown system variable: " + name);
            return SystemVariables[name];
        }

        public static void SetSystemVariable(string name, object value)
        {
            GetSystemVariable(name);
            SystemVariables[name] = value;
            ApplicationServices.Application.UIBindings.SystemVariables[name].OnChanged();
        }

        // The host raises these around every modal dialog over its main window.
        internal static void OnModal(bool enter)
        {
            EventHandler handler = enter ? EnterModal : LeaveModal;
            if (handler != null)
                handler(null, EventArgs.Empty);
        }
    }
}

// Stand-in for the modelling framework's user interface: the application's main window host. It
// keeps how long the application took to start (the host records it once its plug-ins' user
// interface is made).
using System;

namespace Autodesk.Catalyst.UI.Common.Model
{
    public static class MDIHost
    {
        public static TimeSpan StartupTimeSpan { get; set; }
    }
}

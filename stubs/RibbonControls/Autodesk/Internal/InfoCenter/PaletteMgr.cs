// Stand-in for the ribbon library: the info center palette manager.
using System;

namespace Autodesk.Internal.InfoCenter
{
    public class PaletteMgr : IDisposable
    {
        readonly InfoCenterConfiguration m_configuration = new InfoCenterConfiguration();

        public InfoCenterConfiguration Configuration { get { return m_configuration; } }
        public bool Initialized { get; set; }

        public event EventHandler<HelpEventArgs> HelpClicked;
        public event EventHandler<IcLaunchEventArgs> IcLaunch;
        public event EventHandler SettingsDialogLaunched;
        public event EventHandler ActivePaletteClosed;
        public event EventHandler ActivePalettePinToggled;
        public event EventHandler<SearchLocationClickedEventArgs> SearchDropDownClicked;

        public void Dispose()
        {
            HelpClicked = null;
        }
    }
}

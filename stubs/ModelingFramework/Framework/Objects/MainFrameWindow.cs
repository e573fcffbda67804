// Stand-in for the modelling framework: the main frame's window. On the "startup files" message
// (posted with a launch cookie) it hands what was recorded under that cookie to the application's
// command-line processing (the ProcessCommandLine event), which opens it. Its closing closes the application.
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class MainFrameWindow : Form
    {
        private const int WM_DOA_STARTUP_FILES = 32770;

        private readonly Application mApplication;

        public MainFrameWindow(Application application)
        {
            mApplication = application;
            Text = "Application";
            IsMdiContainer = true;
            ClientSize = new System.Drawing.Size(800, 600);
        }

        /// <summary>Closing the main window closes the application.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            mApplication.Close();
        }

        protected override void WndProc(ref Message m)
        {
            string launchInfo;
            if (m.Msg == WM_DOA_STARTUP_FILES && mApplication.LaunchInfo.TryGetValue(m.LParam.ToInt32(), out launchInfo))
            {
                mApplication.LaunchInfo.Remove(m.LParam.ToInt32());
                mApplication.ApplicationEvents.FireProcessCommandLine(new Events.ApplicationEventProcessCommandLineContext(mApplication, launchInfo));
                return;
            }
            base.WndProc(ref m);
        }
    }
}

// Stand-in for the framework: Application.ControlManager, ApplicationMenu and QuickAccessToolBar. The
// framework stand-in sits below the controls part whose types the control manager holds, so the
// members are added from here.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public static class ApplicationControls
    {
        extension(Application application)
        {
            public ControlManager ControlManager
            {
                get { return ControlManager.Of(application); }
            }

            public Autodesk.Catalyst.Components.Controls.Objects.ApplicationMenu ApplicationMenu
            {
                get { return ControlManager.Of(application).ApplicationMenu; }
            }

            public Autodesk.Catalyst.Components.Controls.Objects.QuickAccessToolBar QuickAccessToolBar
            {
                get { return ControlManager.Of(application).QuickAccessToolBar; }
            }
        }
    }
}

// Stand-in for the framework: Application.ControlManager. The framework stand-in sits below the
// controls part whose types the control manager holds, so the member is added from here.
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
        }
    }
}

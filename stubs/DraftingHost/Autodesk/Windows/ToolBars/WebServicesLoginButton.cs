// Stand-in for the info center's sign-in button: its drop-down items and its running animation (null when none).
namespace Autodesk.Windows.ToolBars
{
    public class WebServicesLoginButton
    {
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();

        public WebServicesAnimationType? Animation { get; private set; }

        public void StartAnimation(WebServicesAnimationType type)
        {
            Animation = type;
        }

        public void StopAnimation(WebServicesAnimationType type)
        {
            if (Animation == type)
                Animation = null;
        }
    }
}

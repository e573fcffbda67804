// Stand-in for the modelling framework: what a heads-up display draws into (the window being drawn).
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HeadsUpDisplayDrawContext
    {
        public HeadsUpDisplayDrawContext(Window window)
        {
            Window = window;
        }

        public Window Window { get; private set; }
    }
}

// Stand-in for the drafting host's application object: its documents and UI bindings.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager
        {
            get { return Core.Application.DocumentManager; }
        }

        public static UIBindings UIBindings { get; } = new UIBindings();
    }
}

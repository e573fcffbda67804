/*
 * Abstract renderer base that keeps the Renderer passed to its constructor and exposes it
 * read-only; each subclass implements Render for a DisplayList.
 */
namespace Autodesk.Catalyst.Components.Display.Renderer
{
    public abstract class StunningRenderer
    {
        protected Renderer mRenderer;

        public StunningRenderer(Renderer renderer)
        {
            mRenderer = renderer;
        }

        public Renderer Renderer
        {
            get { return mRenderer; }
        }

        public abstract bool Render(DisplayList list);
    }
}

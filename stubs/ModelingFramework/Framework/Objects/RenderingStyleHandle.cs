// Stand-in for the modelling framework: a document's reference to one of its rendering styles.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class RenderingStyleHandle
    {
        public RenderingStyleHandle(RenderingStyle style)
        {
            Style = style;
        }

        public RenderingStyle Style { get; private set; }
    }
}

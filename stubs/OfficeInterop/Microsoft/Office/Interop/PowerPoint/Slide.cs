// Stand-in for PowerPoint's automation interop: a slide.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Slide
    {
        Shapes Shapes { get; }
    }
}

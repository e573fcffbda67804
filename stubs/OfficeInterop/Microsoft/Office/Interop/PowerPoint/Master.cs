// Stand-in for PowerPoint's automation interop: the slide master.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Master
    {
        TextStyles TextStyles { get; }
    }
}

// Stand-in for Office (shared types)'s automation interop: the outline of a shape or text.
namespace Microsoft.Office.Core
{
    public interface LineFormat
    {
        MsoTriState Visible { get; set; }
    }
}

// Stand-in for Office (shared types)'s automation interop: the shadow of a shape or text.
namespace Microsoft.Office.Core
{
    public interface ShadowFormat
    {
        MsoTriState Visible { get; set; }
    }
}

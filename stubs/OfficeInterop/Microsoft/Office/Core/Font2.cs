// Stand-in for Office (shared types)'s automation interop: the look of text.
namespace Microsoft.Office.Core
{
    public interface Font2
    {
        FillFormat Fill { get; }
        LineFormat Line { get; }
        ShadowFormat Shadow { get; }
    }
}

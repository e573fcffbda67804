// Stand-in for Office (shared types)'s automation interop: the fill of a shape or text.
namespace Microsoft.Office.Core
{
    public interface FillFormat
    {
        ColorFormat ForeColor { get; }
        float Transparency { get; set; }
        MsoTriState Visible { get; set; }
        void Solid();
    }
}

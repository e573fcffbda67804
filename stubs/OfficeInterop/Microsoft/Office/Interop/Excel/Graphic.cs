// Stand-in for Excel's automation interop: a picture in a header or footer.
namespace Microsoft.Office.Interop.Excel
{
    public interface Graphic
    {
        string Filename { get; set; }
        float Height { get; }
        float Width { get; }
        float CropRight { get; set; }
        float CropTop { get; set; }
    }
}

// Stand-in for Word's automation interop: the orientation of pages.
namespace Microsoft.Office.Interop.Word
{
    public enum WdOrientation
    {
        wdOrientPortrait, wdOrientLandscape
    }
}

// Stand-in for Word's automation interop: the page settings of a document.
namespace Microsoft.Office.Interop.Word
{
    public class PageSetup
    {
        public WdOrientation Orientation { get; set; }
    }
}

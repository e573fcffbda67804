// Stand-in for PowerPoint's automation interop: the text styles of a master.
namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpTextStyleType
    {
        ppDefaultStyle = 1, ppTitleStyle = 2, ppBodyStyle = 3
    }
}

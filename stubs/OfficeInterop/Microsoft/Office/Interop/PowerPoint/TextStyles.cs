// Stand-in for PowerPoint's automation interop: the text styles of a master.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface TextStyles
    {
        TextStyle this[PpTextStyleType Type] { get; }
    }
}

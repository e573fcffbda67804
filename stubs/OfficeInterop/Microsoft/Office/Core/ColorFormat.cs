// Stand-in for Office (shared types)'s automation interop: a colour.
namespace Microsoft.Office.Core
{
    public interface ColorFormat
    {
        int RGB { get; set; }
    }
}

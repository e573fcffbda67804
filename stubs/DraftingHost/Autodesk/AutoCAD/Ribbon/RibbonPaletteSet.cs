// Stand-in for the drafting host's ribbon palette set.
namespace Autodesk.AutoCAD.Ribbon
{
    public class RibbonPaletteSet
    {
        public bool Visible { get; set; }
    }
}

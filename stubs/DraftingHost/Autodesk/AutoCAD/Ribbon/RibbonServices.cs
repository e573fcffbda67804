// Stand-in for the drafting host's ribbon services: the host sets the palette set once its ribbon exists.
namespace Autodesk.AutoCAD.Ribbon
{
    public static class RibbonServices
    {
        public static RibbonPaletteSet RibbonPaletteSet { get; set; }
    }
}

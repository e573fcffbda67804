/*
 * Reports whether the AutoCAD ribbon palette set exists and is visible, and keeps a static flag
 * that one method sets and another reads.
 */
namespace Autodesk.Electrical.Ribbon
{
    public class RibbonUtils
    {
        public static bool IsRibbonVisible
        {
            get
            {
                // Null check first: no palette set means hidden.
                return ((Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet != null) && (Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.Visible));
            }
        }

        private static bool m_IsSymbolBuilderActivated = false;

        public static bool IsSymBuilderActivated()
        {
            return m_IsSymbolBuilderActivated;
        }

        public static void ShowSymbolBuilderRibbonTab(bool bIsShow)
        {
            m_IsSymbolBuilderActivated = bIsShow;
        }
    }    
}

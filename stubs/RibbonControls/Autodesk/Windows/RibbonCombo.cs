// Stand-in for the ribbon library: a combo box on the ribbon.

namespace Autodesk.Windows
{
    public class RibbonCombo : RibbonList
    {
        public double MaxDropDownHeight { get { return Get("MaxDropDownHeight", double.PositiveInfinity); } set { Set("MaxDropDownHeight", value); } }
        public double DropDownWidth { get { return Get("DropDownWidth", 0.0); } set { Set("DropDownWidth", value); } }
    }
}

using System.Drawing;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin
{
    /// <summary>
    /// Images the common controls are drawn with. The images themselves are absent: each is a blank
    /// placeholder of the size its control uses.
    /// </summary>
    internal abstract class Statics
    {
        #region Bitmaps
        internal static Bitmap CheckBoxChecked = new Bitmap(13, 13);
        internal static Bitmap CheckBoxIndeterminate = new Bitmap(13, 13);
        internal static Bitmap CheckBoxUnChecked = new Bitmap(13, 13);
        internal static Bitmap CloseDefault = new Bitmap(16, 16);
        internal static Bitmap CloseHighlighted = new Bitmap(16, 16);
        internal static Bitmap ComboBoxBackground = new Bitmap(16, 16);
        internal static Bitmap ComboButtonActicve = new Bitmap(100, 20);
        internal static Bitmap ComboButtonDefault = new Bitmap(100, 20);
        internal static Bitmap ComboButtonHighlight = new Bitmap(100, 20);
        internal static Bitmap ComboDropDownButton = new Bitmap(16, 20);
        internal static Bitmap EditControlDropDown = new Bitmap(16, 20);
        internal static Bitmap EditCtrlSelected = new Bitmap(54, 20);
        internal static Bitmap EditCtrlSelectedActive = new Bitmap(54, 20);
        internal static Bitmap EditCtrlSelectedHighlighted = new Bitmap(54, 20);
        internal static Bitmap EditCtrlSelectedText = new Bitmap(54, 20);
        internal static Bitmap EditCtrlUnselected = new Bitmap(54, 20);
        internal static Bitmap EditCtrlUnselectedActive = new Bitmap(54, 20);
        internal static Bitmap EditCtrlUnselectedHighlighted = new Bitmap(54, 20);
        internal static Bitmap ExpButton = new Bitmap(16, 16);
        internal static Bitmap ExpButtonHighlighted = new Bitmap(16, 16);
        internal static Bitmap FrameBorder = new Bitmap(16, 16);
        internal static Bitmap FrameTitleTop = new Bitmap(100, 20);
        internal static Bitmap OKDefault = new Bitmap(16, 16);
        internal static Bitmap OKHighlighted = new Bitmap(16, 16);
        internal static Bitmap Pill_Close = new Bitmap(16, 24);
        internal static Bitmap Pill_Close_Highlight = new Bitmap(16, 24);
        internal static Bitmap Pill_Close_Region = new Bitmap(16, 24);
        internal static Bitmap SM_Center_Hover = new Bitmap(24, 24);
        internal static Bitmap SM_Center_Idle = new Bitmap(24, 24);
        internal static Bitmap SM_Center_Region = new Bitmap(24, 24);
        internal static Bitmap SM_Center_Select = new Bitmap(24, 24);
        internal static Bitmap SM_Center_Select_Hover = new Bitmap(24, 24);
        internal static Bitmap SM_Full_Hover = new Bitmap(24, 24);
        internal static Bitmap SM_Full_Idle = new Bitmap(24, 24);
        internal static Bitmap SM_Full_Region = new Bitmap(24, 24);
        internal static Bitmap SM_Full_Select = new Bitmap(24, 24);
        internal static Bitmap SM_Full_Select_Hover = new Bitmap(24, 24);
        internal static Bitmap SM_Left_Hover = new Bitmap(24, 24);
        internal static Bitmap SM_Left_Idle = new Bitmap(24, 24);
        internal static Bitmap SM_Left_Region = new Bitmap(24, 24);
        internal static Bitmap SM_Left_Select = new Bitmap(24, 24);
        internal static Bitmap SM_Left_Select_Hover = new Bitmap(24, 24);
        internal static Bitmap SM_Right_Hover = new Bitmap(24, 24);
        internal static Bitmap SM_Right_Idle = new Bitmap(24, 24);
        internal static Bitmap SM_Right_Region = new Bitmap(24, 24);
        internal static Bitmap SM_Right_Select = new Bitmap(24, 24);
        internal static Bitmap SM_Right_Select_Hover = new Bitmap(24, 24);
        internal static Bitmap SnapHorSliderDimDefault = new Bitmap(12, 20);
        internal static Bitmap SnapHorSliderDimHighlight = new Bitmap(12, 20);
        #endregion
    }
}

using System;
using System.Drawing;
using DevExpress.Utils;

namespace CustomTreeListLib
{
    /// <summary>
    /// Look of a cell, row, column or column header as the host set it. Empty colours, a null font
    /// name, a size of 0 and a null picture mean "not set", so a combined style falls back to the
    /// row's or column's setting. Colours come from the host as Win32 COLORREF values.
    /// </summary>
    internal class CellStyle
    {
        public CellStyle()
        {
        }

        /// <summary>Copies another style; a null one gives an empty style.</summary>
        public CellStyle(CellStyle source)
        {
            if (source == null)
                return;
            BackColor = source.BackColor;
            ForeColor = source.ForeColor;
            SelectedBackColor = source.SelectedBackColor;
            SelectedForeColor = source.SelectedForeColor;
            FontName = source.FontName;
            FontSize = source.FontSize;
            FontBold = source.FontBold;
            FontUnderLine = source.FontUnderLine;
            FontGdiCharSet = source.FontGdiCharSet;
            Shade = source.Shade;
            PicHCenter = source.PicHCenter;
            DisplayText = source.DisplayText;
            ID_Image = source.ID_Image;
            ID_ImageState = source.ID_ImageState;
            Horz_Alignment = source.Horz_Alignment;
            RenderAsDropDownButton = source.RenderAsDropDownButton;
        }

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color SelectedBackColor { get; set; }
        public Color SelectedForeColor { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public bool FontBold { get; set; }
        public bool FontUnderLine { get; set; }
        public byte FontGdiCharSet { get; set; }
        public bool Shade { get; set; }
        public bool PicHCenter { get; set; }
        public string DisplayText { get; set; }
        public int? ID_Image { get; set; }
        public int? ID_ImageState { get; set; }
        public HorzAlignment Horz_Alignment { get; set; }
        public bool RenderAsDropDownButton { get; set; }

        public Brush BackBrush { get { return new SolidBrush(BackColor); } }
        public Brush ForeBrush { get { return new SolidBrush(ForeColor); } }
        public Pen BackPen { get { return new Pen(BackColor); } }

        public void SetBackColor(int colorRef) { BackColor = ColorTranslator.FromWin32(colorRef); }
        public void SetForeColor(int colorRef) { ForeColor = ColorTranslator.FromWin32(colorRef); }
        public void SetSelectedBackColor(int colorRef) { SelectedBackColor = ColorTranslator.FromWin32(colorRef); }
        public void SetSelectedForeColor(int colorRef) { SelectedForeColor = ColorTranslator.FromWin32(colorRef); }
        public void SetFontName(string fontName) { FontName = fontName; }
        public void SetFontSize(float fontSize) { FontSize = fontSize; }
        public void SetFontBold(bool bold) { FontBold = bold; }
        public void SetFontUnderLine(bool underline) { FontUnderLine = underline; }
        public void SetFontGdiCharSet(byte gdiCharSet) { FontGdiCharSet = gdiCharSet; }
        public void SetShade(bool shade) { Shade = shade; }
        public void SetPicHCenter(bool center) { PicHCenter = center; }
        public void SetDisplayText(string displayText) { DisplayText = displayText; }
        public void SetPicture(int ID_Image) { this.ID_Image = ID_Image; }
        public void SetStateImage(int ID_ImageState) { this.ID_ImageState = ID_ImageState; }
    }
}

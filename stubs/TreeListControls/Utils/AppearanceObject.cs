// Stand-in for the tree-list/editor control suite: colours, font and text layout of one painted element.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private Font m_font;

        public AppearanceObject() : this(string.Empty) { }

        public AppearanceObject(string name)
        {
            Name = name;
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public string Name { get; private set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return m_font ?? Control.DefaultFont; }
            set { m_font = value; }
        }

        /// <summary>Copies every setting of another appearance.</summary>
        public void AssignInternal(AppearanceObject source)
        {
            BackColor = source.BackColor;
            ForeColor = source.ForeColor;
            m_font = source.m_font;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseForeColor = source.Options.UseForeColor;
            Options.UseFont = source.Options.UseFont;
            Options.UseTextOptions = source.Options.UseTextOptions;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.WordWrap = source.TextOptions.WordWrap;
            TextOptions.Trimming = source.TextOptions.Trimming;
        }

        public void Assign(AppearanceObject source) { AssignInternal(source); }

        public void DrawBackground(Graphics graphics, GraphicsCache cache, Rectangle bounds)
        {
            if (!BackColor.IsEmpty)
                graphics.FillRectangle(cache.GetSolidBrush(BackColor), bounds);
        }

        /// <summary>The string format its text options describe.</summary>
        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = ToAlignment(TextOptions.HAlignment);
            format.LineAlignment = StringAlignment.Center;
            format.FormatFlags |= StringFormatFlags.NoWrap;
            format.Trimming = TextOptions.Trimming == Trimming.None ? StringTrimming.None : StringTrimming.EllipsisCharacter;
            return format;
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            DrawString(cache, text, bounds, Font, cache.GetSolidBrush(ForeColor.IsEmpty ? SystemColors.WindowText : ForeColor), format);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            DrawString(cache, text, bounds, GetStringFormat());
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Font font, Brush brush, StringFormat format)
        {
            cache.Graphics.DrawString(text ?? string.Empty, font, brush, bounds, format);
        }

        private static StringAlignment ToAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? StringAlignment.Center
                : alignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
        }
    }
}

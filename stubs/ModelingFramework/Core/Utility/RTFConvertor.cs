// Stand-in for the modelling framework: converts rich text, through the WinForms rich text box.
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public static class RTFConvertor
    {
        /// <summary>The plain text of the rich text.</summary>
        public static string GetText(string rtf)
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.Rtf = rtf;
                return box.Text;
            }
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace Connectivity.Library.Common.Windows
{
    public static class FontUtil
    {
        /// <summary>
        /// Gives the control, and through it every child that does not set its own, the host's
        /// font. A null font leaves the control as it is.
        /// </summary>
        public static void SetControlFont(Control control, Font font)
        {
            if (font != null)
            {
                control.Font = font;
            }
        }
    }
}

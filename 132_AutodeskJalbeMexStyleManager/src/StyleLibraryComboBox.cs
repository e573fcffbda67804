/*
 * An owner-drawn, dropdown-only list of style library entries taken from
 * StyleManager.StyleLibraryNameMap, with the first entry selected. Every live instance sits in a
 * static list, so AddStyleLibrary can append a new entry to all of them at once; Dispose takes the
 * instance back out. Each item is drawn as its name followed by its library path in parentheses.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace Autodesk.JalbeMex.StyleManager {
    public class StyleLibraryComboBox : ComboBox {
        /// <summary>
        /// Shared by every instance. Entries are added in the constructor and removed in Dispose.
        /// </summary>
        private static ArrayList _styleLibraryComboBoxes = new ArrayList();
        public StyleLibraryComboBox() {
            this.DrawItem += StyleLibraryComboBox_DrawItem;
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            _styleLibraryComboBoxes.Add(this);
            // Populate the combo box with all of the style libraries
            foreach (StyleLibraryNameMapItem item in StyleManager.StyleLibraryNameMap) {
                this.Items.Add(item);
            }
            if (this.Items.Count > 0) {
                this.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Only appends to existing boxes. A box created later fills itself from
        /// StyleLibraryNameMap.
        /// </summary>
        public static void AddStyleLibrary(ref StyleLibraryNameMapItem item) {
            foreach (StyleLibraryComboBox styleLibraryComboBox in _styleLibraryComboBoxes) {
                styleLibraryComboBox.Items.Add(item);
            }
        }
        protected override void Dispose(bool disposing) {
            _styleLibraryComboBoxes.Remove(this);
            base.Dispose(disposing);
        }
        /// <summary>
        /// Index is -1 when there is no item to draw, and an index past the end returns early. An
        /// item named A with path P is drawn as "A (P)" in the event's fore color and font.
        /// </summary>
        protected void StyleLibraryComboBox_DrawItem(object sender, DrawItemEventArgs e) {
            if (e.Index >= 0) {
                if (Items.Count <= e.Index) {
                    return;
                }
                e.DrawBackground();
                StyleLibraryNameMapItem item = (StyleLibraryNameMapItem)this.Items[e.Index];
                string s = string.Format("{0} ({1})", item.Name, item.StyleLibraryPath);
                SolidBrush brush = new SolidBrush(e.ForeColor);
                // Draw the string
                e.Graphics.DrawString(s, e.Font, brush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                e.DrawFocusRectangle();
            }
        }
    }
}

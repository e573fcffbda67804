/*
 * Holds one Style together with the DeepStylesDialog list action chosen for it, as a small mutable
 * record.
 */
using Autodesk.JalbeMex.StyleManager;

namespace StyleLibraryManager
{
    public class StyleListData
    {
        private Style m_Style;
        private DeepStylesDialog.eListActions m_eListAction;

        /// <summary>
        /// The constructor only reads style and never assigns the caller's variable, even though it
        /// is passed by ref.
        /// </summary>
        public StyleListData(ref Style style, DeepStylesDialog.eListActions listAction)
        {
            m_Style = style;
            m_eListAction = listAction;
        }

        /// <summary>
        /// Neither setter checks its value, so both fields can be replaced after construction.
        /// </summary>
        public Style Style
        {
            set { m_Style = value; }
            get { return m_Style; }
        }

        public DeepStylesDialog.eListActions ListAction
        {
            set { m_eListAction = value; }
            get { return m_eListAction; }
        }
    }
}

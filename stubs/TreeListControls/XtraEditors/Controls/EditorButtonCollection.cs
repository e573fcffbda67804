// Stand-in for the tree-list/editor control suite: the buttons of an editor.
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : List<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { base.AddRange(buttons); }
    }
}

// Stand-in for the tree-list/editor control suite: settings of a date editor.
using System;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        /// <summary>Text that is no date gives null (a cleared date).</summary>
        public override object ParseEditValue(string text)
        {
            DateTime date;
            return DateTime.TryParse(text, out date) ? (object)date : null;
        }
    }
}

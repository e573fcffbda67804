// Stand-in for the tree-list/editor control suite: settings of a number editor.
using System;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
        public override object ParseEditValue(string text)
        {
            decimal number;
            return decimal.TryParse(text, out number) ? (object)number : text;
        }
    }
}

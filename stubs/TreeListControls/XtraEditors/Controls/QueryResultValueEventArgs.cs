// Stand-in for the tree-list/editor control suite: asks for the value a closing drop-down yields.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class QueryResultValueEventArgs : EventArgs
    {
        public QueryResultValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
    }
}

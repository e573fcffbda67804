// Stand-in for the tree-list/editor control suite: an editor value that was refused.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public ExceptionMode ExceptionMode { get; set; }
    }
}

// Stand-in for the tree-list/editor control suite: an editor value that was refused.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; }
        public string ErrorText { get; set; }
        public object Value { get; private set; }
        public ExceptionMode ExceptionMode { get; set; }
    }
}

// Stand-in for the tree-list/editor control suite: settings of an editor that drops down a container control.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public PopupContainerControl PopupControl { get; set; }
        public bool PopupSizeable { get; set; }
        public bool ShowPopupCloseButton { get; set; }
        public event DevExpress.XtraEditors.Controls.QueryResultValueEventHandler QueryResultValue;

        public override BaseEdit CreateEditor() { return new PopupContainerEdit(this); }

        internal object QueryResult(PopupContainerEdit editor, object value)
        {
            DevExpress.XtraEditors.Controls.QueryResultValueEventArgs args = new DevExpress.XtraEditors.Controls.QueryResultValueEventArgs(value);
            if (QueryResultValue != null)
                QueryResultValue(editor, args);
            return args.Value;
        }
    }
}

// Stand-in for the tree-list/editor control suite: settings of a list editor whose items show a text for a value.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox() : base(new ImageComboBoxItemCollection()) { }
        public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)ItemsCore; } }
        public object SmallImages { get; set; }

        /// <summary>The text shown for a value: its item's description.</summary>
        public override string GetDisplayText(object value)
        {
            ImageComboBoxItem item = Items.GetItem(value);
            return item == null ? base.GetDisplayText(value) : item.Description;
        }

        public override object ParseEditValue(string text)
        {
            foreach (ImageComboBoxItem item in Items)
                if (item.Description == text)
                    return item.Value;
            return base.ParseEditValue(text);
        }
    }
}

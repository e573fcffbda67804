// Stand-in for the tree-list/editor control suite: the items of an image list editor.
namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)base[index]; } }

        public void AddRange(ImageComboBoxItem[] items) { base.AddRange(items); }

        /// <summary>The item holding that value, or null.</summary>
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (object item in this)
            {
                ImageComboBoxItem imageItem = item as ImageComboBoxItem;
                if (imageItem != null && (object.Equals(imageItem.Value, value)
                    || (imageItem.Value != null && value != null && imageItem.Value.ToString() == value.ToString())))
                    return imageItem;
            }
            return null;
        }
    }
}

// Stand-in for the tree-list/editor control suite: the settings of an in-place editor, which creates it.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Name = string.Empty;
            Appearance = new AppearanceObject();
        }

        public string Name { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public string NullText { get; set; }
        public event KeyPressEventHandler KeyPress;

        /// <summary>Makes the editor control for a cell; the editor passes its key presses to KeyPress handlers.</summary>
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit editor = new BaseEdit(this);
            editor.KeyPress += delegate (object sender, KeyPressEventArgs e)
            {
                if (KeyPress != null)
                    KeyPress(sender, e);
            };
            return editor;
        }

        public virtual string GetDisplayText(object value)
        {
            return value == null ? NullText ?? string.Empty : value.ToString();
        }

        /// <summary>The value the editor's text stands for.</summary>
        public virtual object ParseEditValue(string text) { return text; }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }
}

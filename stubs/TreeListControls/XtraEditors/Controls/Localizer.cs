// Stand-in for the tree-list/editor control suite: the editors' text provider.
using System;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Texts of the editors' menus and buttons; Active is the one in use, process-wide.</summary>
    public class Localizer
    {
        private static Localizer active = new Localizer();

        public static Localizer Active
        {
            get { return active; }
            set { active = value ?? new Localizer(); }
        }

        public virtual string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.DateEditClear: return "Clear";
                case StringId.DateEditToday: return "Today";
                case StringId.TextEditMenuCopy: return "&Copy";
                case StringId.TextEditMenuCut: return "Cu&t";
                case StringId.TextEditMenuDelete: return "&Delete";
                case StringId.TextEditMenuPaste: return "&Paste";
                case StringId.TextEditMenuSelectAll: return "Select &All";
                default: return "&Undo";
            }
        }
    }
}

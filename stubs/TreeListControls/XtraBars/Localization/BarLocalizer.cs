// Stand-in for the tree-list/editor control suite: the toolbars' text provider.
using System;

namespace DevExpress.XtraBars.Localization
{
    /// <summary>Texts of the toolbar customization menu; Active is the one in use, process-wide.</summary>
    public class BarLocalizer
    {
        private static BarLocalizer active = new BarLocalizer();

        public static BarLocalizer Active
        {
            get { return active; }
            set { active = value ?? new BarLocalizer(); }
        }

        public virtual string GetLocalizedString(BarString id)
        {
            switch (id)
            {
                case BarString.AddOrRemove: return "&Add or Remove Buttons";
                case BarString.CustomizeButton: return "Customize...";
                case BarString.ResetBar: return "Are you sure you want to reset the changes made to the '{0}' toolbar?";
                case BarString.ResetBarCaption: return "Customize";
                default: return "&Reset Toolbar";
            }
        }
    }
}

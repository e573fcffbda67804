// Stand-in for the tree-list/editor control suite: a control's paint style (or the process default).
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(null);
        private readonly Control m_owner;

        public UserLookAndFeel(Control owner)
        {
            m_owner = owner;
            UseDefaultLookAndFeel = owner != null;
            UseWindowsXPTheme = owner == null;
        }

        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }
        public LookAndFeelStyle Style { get; set; }
        public bool UseWindowsXPTheme { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }

        /// <summary>The style painting follows: the default's while UseDefaultLookAndFeel is set.</summary>
        public ActiveLookAndFeelStyle ActiveStyle
        {
            get
            {
                if (UseDefaultLookAndFeel && this != defaultLookAndFeel)
                    return defaultLookAndFeel.ActiveStyle;
                return UseWindowsXPTheme ? ActiveLookAndFeelStyle.WindowsXP : (ActiveLookAndFeelStyle)(int)Style;
            }
        }

        public void SetFlatStyle()
        {
            UseWindowsXPTheme = false;
            UseDefaultLookAndFeel = false;
            Style = LookAndFeelStyle.Flat;
            if (m_owner != null)
                m_owner.Invalidate();
        }
    }
}

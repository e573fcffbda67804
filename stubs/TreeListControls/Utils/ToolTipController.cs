// Stand-in for the tree-list/editor control suite: tooltips of controls, over a WinForms ToolTip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipController : Component
    {
        private readonly ToolTip m_toolTip = new ToolTip();
        private ToolTipControllerShowEventArgs m_shown;

        public ToolTipController(IContainer container)
        {
            if (container != null)
                container.Add(this);
            Appearance = new AppearanceObject();
            m_toolTip.Draw += OnDraw;
        }

        public AppearanceObject Appearance { get; private set; }
        public event ToolTipControllerCustomDrawEventHandler CustomDraw;
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event ToolTipControllerShowEventHandler BeforeShow;

        public void SetToolTip(Control control, string text)
        {
            m_toolTip.SetToolTip(control, text);
        }

        /// <summary>
        /// Called by a control as the mouse moves over it: shows the tooltip GetActiveObjectInfo
        /// names, starting from the control's own one (defaultInfo, may be null).
        /// </summary>
        public void ProcessMouseMove(Control control, Point position, ToolTipControlInfo defaultInfo)
        {
            ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            args.Info = defaultInfo;
            if (GetActiveObjectInfo != null)
                GetActiveObjectInfo(this, args);
            if (args.Info == null)
            {
                m_toolTip.Hide(control);
                m_shown = null;
                return;
            }
            if (m_shown != null && m_shown.SelectedObject == args.Info.Object && m_shown.ToolTip == args.Info.Text)
                return;
            ToolTipControllerShowEventArgs show = new ToolTipControllerShowEventArgs(control, args.Info.Object, args.Info.Text, Appearance);
            if (BeforeShow != null)
                BeforeShow(this, show);
            if (!show.Show)
                return;
            m_shown = show;
            m_toolTip.OwnerDraw = CustomDraw != null;
            m_toolTip.Show(show.ToolTip, control, position.X, position.Y + 20);
        }

        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                ToolTipControllerCustomDrawEventArgs args = new ToolTipControllerCustomDrawEventArgs(cache, e.Bounds, m_shown);
                e.DrawBackground();
                e.DrawBorder();
                if (CustomDraw != null && m_shown != null)
                    CustomDraw(this, args);
                if (!args.Handled)
                    e.DrawText();
            }
        }
    }
}

/*
 * Lets the control framework read and change the pressed, enabled, visible and text state of a
 * status bar button by acting on the RibbonButton objects behind it. Every getter scans the
 * control's underlying controls and reports the first RibbonButton it finds. When there is none, a
 * getter falls back to false or an empty string. Every setter applies the value to each
 * RibbonButton in the list, so a control backed by several buttons keeps them in step.
 */
using System;
using Autodesk.Catalyst.Components.Core.Support;
using Autodesk.Windows;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Freeway.UI.Controls.StatusBar
{
    public class SupportForStatusBarButton : ISupportForRibbonControlButton, ISupportForControl
    {
        public SupportForStatusBarButton()
        {

        }
        
        ~SupportForStatusBarButton()
        {

        }

        #region ISupportForRibbonControlButton Members

        /// <summary>
        /// Pressed is read from IsChecked alone, while SetPressed writes both IsChecked and
        /// IsActive.
        /// </summary>
        bool ISupportForRibbonControlButton.GetPressed(IRibbonControlButton control)
        {
            foreach (var obj in control.UnderlyingControls)
            {
                var btn = obj as RibbonButton;
                if (btn != null)
                {
                    return btn.IsChecked;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the same value to IsActive and IsChecked on every RibbonButton, so GetPressed
        /// reads back the value set here.
        /// </summary>
        void ISupportForRibbonControlButton.SetPressed(IRibbonControlButton control, bool bPressed)
        {
            foreach (var obj in control.UnderlyingControls)
            {
                var btn = obj as RibbonButton;
                if (btn != null)
                {
                    btn.IsActive = bPressed;
                    btn.IsChecked = bPressed;
                }
            }
        }

        void ISupportForRibbonControlButton.UpdateToolTips(Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IControl control)
        {
        }

        #endregion

        #region ISupportForControl Members

        bool ISupportForControl.GetEnabled(IControl control)
        {
            foreach (var obj in control.UnderlyingControls)
            {
                var btn = obj as RibbonButton;
                if (btn != null)
                {
                    return btn.IsEnabled;
                }
            }
            return false;
        }

        /// <summary>
        /// Only IsEnabled takes the new value; the pressed state is written back unchanged after
        /// it.
        /// </summary>
        void ISupportForControl.SetEnabled(IControl control, bool bEnabled)
        {
            foreach (var obj in control.UnderlyingControls)
            {
                var btn = obj as RibbonButton;
                if (btn != null)
                {
                    btn.IsEnabled = bEnabled;

                    // force a redraw so that the state of the underlying button is updated
                    btn.IsActive = btn.IsActive;
                    btn.IsChecked = btn.IsChecked;
                }
            }
        }

        /// <summary>
        /// Unlike the pressed and enabled members, these are public, so they can be called directly
        /// on this class as well as through the interface.
        /// </summary>
        public bool GetVisible(IControl control)
        {
            foreach (var obj in control.UnderlyingControls)
            {
                var btn = obj as RibbonButton;
                if (btn != null)
                {
                    return btn.IsVisible;
                }
            }
            return false;
        }

        public void SetVisible(IControl control, bool bVisibled)
        {
            foreach (var obj in control.UnderlyingControls)
            {
                var btn = obj as RibbonButton;
                if (btn != null)
                {
                    btn.IsVisible = bVisibled;
                }
            }
        }

        /// <summary>
        /// With no RibbonButton among the underlying controls, the text is empty rather than null.
        /// </summary>
        public string GetText(IControl control)
        {
            foreach (var obj in control.UnderlyingControls)
            {
                var btn = obj as RibbonButton;
                if (btn != null)
                {
                    return btn.Text;
                }
            }
            return String.Empty;
        }

        public void SetText(IControl control, string text)
        {
            foreach (var obj in control.UnderlyingControls)
            {
                var btn = obj as RibbonButton;
                if (btn != null)
                {
                    btn.Text = text;                    
                }
            }
        }

        public void SetIcon(IControl control, System.Drawing.Icon icon)
        {
        }

        #endregion
    }
}

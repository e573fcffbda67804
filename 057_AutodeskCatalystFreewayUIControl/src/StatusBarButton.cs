namespace Autodesk.Catalyst.Freeway.UI.Controls.StatusBar
{
        using System.Drawing;
        using Autodesk.Catalyst.Components.Core.Utility;
        using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
        using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

        /// <summary>
        /// Control that displays a simple push button in the status bar tray.
        /// </summary>
        public class StatusBarButton : IRibbonControlButton
        {
            /// <summary>
            /// The underlying UI controls associated with this MSO control.
            /// </summary>
            private Set<object> mUnderlyingControls = new Set<object>();

            /// <summary>
            /// The instance of the status bar button support class.
            /// </summary>
            private SupportForStatusBarButton mSupport = new SupportForStatusBarButton();

            /// <summary>
            /// Initializes a new instance of StatusBarButton class.
            /// </summary>
            public StatusBarButton()
            {
            }

            /// <summary>
            /// Destructor.
            /// </summary>
            ~StatusBarButton()
            {
            }

            /// <summary>
            /// Gets or sets if the button is pressed or not.
            /// </summary>
            bool IRibbonControlButton.Pressed
            {
                get
                {
                    // Every accessor goes through mSupport and falls back to false or an empty
                    // string when it is null. Since the field is set when the object is created,
                    // that fallback applies only if the field is later cleared.
                    return mSupport != null && ((ISupportForRibbonControlButton)mSupport).GetPressed(this);
                }
                set
                {
                    if (mSupport != null)
                    {
                        ((ISupportForRibbonControlButton)mSupport).SetPressed(this, value);
                    }
                }
            }

            /// <summary>
            /// Gets or sets if the control is enabled or not.
            /// </summary>
            bool IControl.Enabled
            {
                get
                {
                    return mSupport != null && ((ISupportForControl)mSupport).GetEnabled(this);
                }
                set
                {
                    if (mSupport != null)
                    {
                        ((ISupportForControl)mSupport).SetEnabled(this, value);
                    }
                }
            }

            /// <summary>
            /// Gets or sets if the control is visible or not.
            /// </summary>
            bool IControl.Visible
            {
                get
                {
                    return mSupport != null && mSupport.GetVisible(this);
                }
                set
                {
                    if (mSupport != null)
                    {
                        ((ISupportForControl)mSupport).SetVisible(this, value);
                    }
                }
            }

            /// <summary>
            /// Gets or sets the text associated with the control.
            /// </summary>
            string IControl.Text
            {
                get
                {
                    if (mSupport != null)
                    {
                        return mSupport.GetText(this);
                    }
                    return string.Empty;
                }
                set
                {
                    if (mSupport != null)
                    {
                        ((ISupportForControl)mSupport).SetText(this, value);
                    }
                }
            }

            /// <summary>
            /// Gets the underlying UI controls associated with this MSO control.
            /// </summary>
            Set<object> IControl.UnderlyingControls
            {
                get
                {
                    // The tray adds the ribbon toggle button to this set, and that link is how
                    // support code reaches the visible control.
                    return mUnderlyingControls;
                }
            }

            /// <summary>
            /// Sets the icon associated with the control; the status bar button does not use it.
            /// </summary>
            Icon IControl.Icon
            {
                // Values assigned here are dropped, because the image is set directly on the
                // ribbon button.
                set
                {
                }
            }

            /// <summary>
            /// Gets the support objects used to customize the behavior of this MSO object.
            /// </summary>
            ISupportForControl IControl.Support
            {
                get { return mSupport; }
            }
        }
}

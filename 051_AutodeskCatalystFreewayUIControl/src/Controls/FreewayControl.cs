/*
 * Base overlay control that stores an enabled flag and an exclusive flag and raises a click event;
 * subclasses do their own click handling and then call this OnClick to notify subscribers.
 */
using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class FreewayControl : Control
    {
        public event EventHandler OnControlClickEvent;

        private bool mbEnabled = true;

        public FreewayControl(HeadsUpDisplay headsUpDisplay) : base(headsUpDisplay) { }

        /// <summary>
        /// Only stores the flag: this class does not check it in OnClick, so each subclass must
        /// test it itself.
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                return mbEnabled;
            }
            set
            {
                mbEnabled = value;
            }
        }

        public override void OnClick(PathedObject pathToObject)
        {
            // With no subscribers the event field is null, hence the check.
            if(OnControlClickEvent != null) OnControlClickEvent.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Protected so subclasses can set it directly, as FwCheckBox does in its constructor.
        /// </summary>
        protected bool mbExclusiveControl;
        public bool Exclusive
        {

            get { return mbExclusiveControl; }
            set { mbExclusiveControl = value; } 
        }
    }
}

/*
 * Stores the shared state of a control: its identifier, text, visibility, icon, enabled flag,
 * width, tag, key tip and tooltip data. The Text, Visible, Icon and Enabled setters first pass the
 * new value to a support object, then store it in a field that the getter returns. The support
 * object is found through Singletons.Application and the client application's MDI parent. It is
 * looked up again on each access and is null when any link in that chain is missing, so before the
 * host is ready these setters only store the value. The other properties are plain storage with no
 * side effects.
 */
#region Namespace Imports

using System;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Core;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Core.Utility;
using System.Windows.Input;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// The base class for all controls.
	/// </summary>
	public class Control : IControl, IToolTipSupporter, IKeyTipSupporter
	{
		#region Private Methods

        /// <summary>
        /// Set once by the constructor and exposed read-only through UniqueIdentifier.
        /// </summary>
        private string mUniqueIdentifier = "";
        private string mText = string.Empty;
        /// <summary>
        /// Null means the control has no short text of its own, so ShortText falls back to Text; an
        /// empty string does not fall back.
        /// </summary>
        private string mShortText = null;
        private bool mEnable = true;
        private bool mVisible = true;
        private Icon mIcon = null;
        /// <summary>
        /// Created empty by the constructor, but the public setter can replace it with any set,
        /// including null.
        /// </summary>
        private Set<object> mUnderlyingControls;
        private object mTag = null;
        private double mWidth = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// The identifier must be stored before the ToolTips line runs, because that line reads it
        /// back through the UniqueIdentifier property. In the other order the tooltips would get
        /// the field's initial value instead.
        /// </summary>
        internal Control(string uniqueIdentifier)
		{
			this.mUniqueIdentifier = uniqueIdentifier;
			this.mUnderlyingControls = new Set<object>();
            this.mToolTips = new ToolTips(UniqueIdentifier);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The unique identifier of the control/
		/// </summary>
		public string UniqueIdentifier
		{
			get { return this.mUniqueIdentifier; }
		}
		
		/// <summary>
		/// Gets or sets the object data associated with the control.
		/// </summary>
		public Object Tag
		{
			get { return this.mTag; }
			set { this.mTag = value; }
		}
		/// <summary>
		/// Sets or gets the control width.
		/// </summary>
		public double Width
		{
			get { return this.mWidth; }
			set { this.mWidth = value; }
		}

        public string Description { get; set; }
		#endregion

		#region IControl Interface

        public string ShortText
        {
            get
            {
                if (mShortText == null)
                {
                    return Text;
                }
                else
                {
                    return mShortText;
                }
            }
            set
            {
                mShortText = value;
            }
        }
       
        private string mKeyTip = null;

        public ToolTips ToolTips
        {
            get { return mToolTips; }
            set { mToolTips = value; }
        }

		public virtual string Text 
		{
			get {  return mText; }
			set
			{
				// The support object receives the new text before mText changes, so while SetText
				// runs, reading Text on this control still returns the previous value. The
				// Visible, Icon and Enabled setters use the same order.
				ISupportForControl support = this.Support;
				if (support != null)
				{
					support.SetText(this, value);
				}
				mText = value;
			}
		}

		public virtual bool Visible 
		{
			get { return this.mVisible; }
			set
			{
				ISupportForControl support = this.Support;
				if (support != null)
				{
					support.SetVisible(this, value);
				}
				mVisible = value;
			}
		}

		public virtual Icon Icon 
		{
            get { return mIcon; }
			set 
			{
				ISupportForControl support = this.Support;
				if (support != null)
				{
					support.SetIcon(this, value);
				}
				mIcon = value;
			}
		}
          
		public virtual bool Enabled 
		{
			get { return mEnable; }
			set 
			{
				ISupportForControl support = this.Support;
				if (support != null)
				{
					support.SetEnabled(this, value);
				}
				mEnable = value;
				// Asks WPF's command manager to re-evaluate CanExecute, so command-bound UI picks
				// up the new enabled state.
				CommandManager.InvalidateRequerySuggested();
			}
		}

		/// <summary>
		/// Not cached: each access walks the application chain and asks ControlSupport for this
		/// control's support, so a subclass override or a newly available host takes effect on the
		/// next access.
		/// </summary>
		public virtual ISupportForControl Support
		{
			get 
            {
                IApplication app = Singletons.Application;
                if (app != null && app.ClientApplication != null && app.ClientApplication.MDIParent != null &&
                    app.ClientApplication.MDIParent.ControlSupport != null)
                {
                    return app.ClientApplication.MDIParent.ControlSupport.GetSupport(this);
                }
                return null; 
            }
		}

		public Set<object> UnderlyingControls
		{
			get
			{
				return this.mUnderlyingControls;
			}
			set
			{
				this.mUnderlyingControls = value;
			}
		}

        #endregion

        #region KeyTip

        public string KeyTip
        {
            get
            {
                return this.mKeyTip;
            }
            set
            {
                this.mKeyTip = value;
            }
        }

        #endregion

        #region IToolTipSupporter

        /// <summary>
        /// These tooltip fields start null or false and are only read and written by the properties
        /// below; nothing in this class passes them to the support object.
        /// </summary>
        private string mToolTipTitleText = null;
		private string mToolTipContetsText = null;
		private string mToolTipFooterText = null;
		private Image mToolTipTitleIcon = null;
		private Image mToolTipContetsIcon = null;
		private Image mToolTipFooterIcon = null;
		private bool mToolTipShowFooterSeperator = false;

		public string ToolTipTitleText
		{
			get
			{
				return mToolTipTitleText;
			}
			set
			{
				mToolTipTitleText = value;
			}
		}
		public Image ToolTipTitleIcon
		{
			get
			{
				return mToolTipTitleIcon;
			}
			set
			{
				mToolTipTitleIcon = value;
			}
		}
		public string ToolTipFooterText
		{
			get
			{
				return mToolTipFooterText;
			}
			set
			{
				mToolTipFooterText = value;
			}
		}
		public Image ToolTipFooterIcon
		{
			get
			{
				return mToolTipFooterIcon;
			}
			set
			{
				mToolTipFooterIcon = value;
			}
		}
		public string ToolTipContentText
		{
			get
			{
				return mToolTipContetsText;
			}
			set
			{
				mToolTipContetsText = value;
			}
		}
		public Image ToolTipContentIcon
		{
			get
			{
				return mToolTipContetsIcon;
			}
			set
			{
				mToolTipContetsIcon = value;
			}
		}
		public bool ToolTipShowFooterSeperator
		{
			get
			{
				return mToolTipShowFooterSeperator;
			}
			set
			{
				mToolTipShowFooterSeperator = value;
			}
		}

        /// <summary>
        /// Update the tooltip if any underlying support for the tool tip support needs it.
        /// </summary>
        public virtual void UpdateTooTip()
        {

        }

        private ToolTips mToolTips;



		#endregion
	}
}

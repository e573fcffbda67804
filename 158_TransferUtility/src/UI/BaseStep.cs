/*
 * Provides the base user control for one wizard page. It stores the page's title and footer text,
 * the names of the pages before and after it, and a reference to the owning WizardFrame. The
 * navigation hooks do nothing here, and derived pages override them. BeforeStepLoad runs
 * AlignControls so a derived page can lay out its controls before it is shown.
 * HandleKnownException turns a set of exception types into localized error dialogs drawn from the
 * wizard's ResourceManager, so Wizard must be set before that method runs.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Connectivity.Library.Common.Windows;
using Connectivity.Library.Common.ContentCenter.Objects;

using ErrorWrapper = System.Runtime.InteropServices.ErrorWrapper;

using ProxyContent;

namespace TransferUtility.UI 
{
    [DefaultEvent("ShowStep")]
    public class BaseStep: UserControl
	{
		private WizardFrame wizard = null;
		private string stepTitle;
		private string stepFoot;
		/// <summary>
		/// An empty string, not null, is the starting value, which matches the DefaultValue("")
		/// declared on PreviousStep and NextStep.
		/// </summary>
		private string previousStep = "";
		private string nextStep = "";

		private static readonly object showStep = new object();

        private System.ComponentModel.Container components = null;
        
        public BaseStep()
        {    
			InitializeComponent();
        }

        /// <summary>
        /// Applies the application's current font through FontUtil; the constructor only runs
        /// InitializeComponent, so the font is set only when this is called.
        /// </summary>
        public void Initialize()
        {
            FontUtil.SetControlFont(this, InvAppWrapper.CurrentFont);
        }

		protected virtual void AlignControls()
		{
		}

		#region Public Properties		
		[Description("Gets/Sets the step title"), 
		Browsable(true), 
		Localizable(true), 
		DefaultValue("Title")]
		public string StepTitle
		{
			get
			{				
				return stepTitle;
			}
			set
			{
				stepTitle = value;
			}
		}

		[Description("Gets/Sets the step foot"), 
		Browsable(true), 
		Localizable(true), 
		DefaultValue("Foot")]
		public string StepFoot
		{
			get
			{
				return stepFoot;
			}
			set
			{
				stepFoot = value;
			}
		}

		[Description("Gets/Sets the next step in the wizard process"), 
		Category("Wizard Step"),
		Browsable(true), 
		DefaultValue("")]
		public string NextStep
		{
			get
			{
				return nextStep;
			}
			set
			{
				nextStep = value;
			}
		}
		
		[Description("Gets/Sets the previous step in the wizard process"), 
		Category("Wizard Step"),
		Browsable(true), 
		DefaultValue("")]
		public string PreviousStep
		{
			get
			{
				return previousStep;
			}
			set
			{
				previousStep = value;
			}
		}

		[Browsable(false)]
		public WizardFrame Wizard
		{
			get
			{
				return wizard;
			}
			set
			{
				wizard = value;
			}
		}

		/// <summary>
		/// The base page always reports None; derived steps can override this to report a result.
		/// </summary>
		public virtual DialogResult DialogResult
		{
			get
			{
				return DialogResult.None;
			}
		} 

		#endregion 


		#region Protected Methods override
		
        /// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Protected Methods override

		#region Public Methods 
		public virtual void OnNext(StepEventArgs e)
		{
			// do nothing
		}

		public virtual void OnPrev(StepEventArgs e)
		{
			// do nothing
		}

		public virtual void OnCancel(StepEventArgs e)
		{
			// do nothing
		}

		/// <summary>
		/// A derived override that replaces this method should call base, or AlignControls will no
		/// longer run before the step loads.
		/// </summary>
		public virtual void BeforeStepLoad(StepEventArgs e)
		{						
			AlignControls();		
		}

		/// <summary>
		/// Returns true when the exception was shown to the user in a dialog and false when the
		/// caller must still handle it. Unmatched types, and an InvalidOperationException with
		/// other error codes, return false.
		/// </summary>
		protected virtual bool HandleKnownException(System.Exception ex)
		{
			bool isKnownException = true;
			if (ex is ProxySoapException)
			{
				ProxySoapException soapEx = (ex as ProxySoapException);
				// The resource key joins the prefix and the SOAP code; for example, code 100 looks
				// up "TU.SoapExCode:100".
				MessageBox.Show(Wizard.ResourceManager.GetString(string.Format("{0}{1}", "TU.SoapExCode:", soapEx.SoapCode)), Wizard.ResourceManager.GetString("TU.TransferTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (ex is TUGeneralException)
			{
				TUGeneralException tuGenEx = (ex as TUGeneralException);
				MessageBox.Show(Wizard.ResourceManager.GetString(tuGenEx.ErrCode), Wizard.ResourceManager.GetString("TU.TransferTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (ex is IOException)
			{
				IOException ioEx = (ex as IOException);
				// The TU.IOException resource is a format string whose {0} receives the
				// exception's message.
				MessageBox.Show(string.Format(Wizard.ResourceManager.GetString("TU.IOException"), ioEx.Message), Wizard.ResourceManager.GetString("TU.TransferTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (ex is InvalidOperationException)
			{
				// ErrorWrapper exposes the exception's HRESULT as ErrorCode, and only the two
				// codes below lead to the version dialog.
				ErrorWrapper error = new ErrorWrapper(ex);
				if((error.ErrorCode == -2146233079) || (error.ErrorCode == -2146233088))
				{
					string str = "";
					string verString = this.Wizard.ResourceManager.GetString("TU.VER");
					// Each host product adds one entry formatted by TU.VER with its display name
					// and version. The combined text follows the incompatibility message after a
					// newline.
					foreach (Autodesk.Connectivity.WebServices.Product product in TransferCommand.HostProducts)
					{
						str += string.Format(verString, product.DisplayName, product.ProductVersion);
					}
									
					string msgString = this.Wizard.ResourceManager.GetString("TU.INCOMPATIBLEWITHVER");
					msgString = string.Format("{0}\n{1}", msgString, str);
					MessageBox.Show(msgString, Wizard.ResourceManager.GetString("TU.TransferTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					isKnownException = false;
				}
			}
			else
			{
				isKnownException = false;
			}

			return isKnownException;
		}	
		#endregion Public Methods

		#region Windows Form Designer Methods

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseStep));
			this.SuspendLayout();
			// 
			// BaseStep
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "BaseStep";
			this.ResumeLayout(false);

		}
		#endregion
    }
}

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Connectivity.Common;
using Connectivity.AutoCAD.Forms.Controls;

namespace Connectivity.AutoCAD.Forms
{
	////////////////////////////////////////////////////////////////////////
	///	<summary>
	///		Dialog for the check-in settings: folder placement and publish options.
	/// </summary> 
	////////////////////////////////////////////////////////////////////////
	public class CheckInSettingsDialog : Connectivity.Common.CommonDialog
	{
		/// <summary>
		/// The help keyword is this topic id with ".htm" appended.
		/// </summary>
		static private String CheckinSettingsHelpTopic = "DLG_HELP_VAULT_CHECKIN_SETTINGS";

		private AbstractPublishOptionControl m_publishOptionControl;
		private AbstractPublishOptionControl.PublishMethod m_publishMethod;
		private int m_modelLayoutOption; 
		/// <summary>
		/// -1 until a caller sets ModelLayoutOptionIndexForJobServer. When job-server publishing is
		/// enabled, this value is written to the combo's SelectedIndex, and -1 clears the
		/// selection.
		/// </summary>
		private int m_modelLayoutOptionIndexForJobServer = -1;
		private bool m_isAceCheckIn;
		/// <summary>
		/// Flag to being applied to all.
		/// </summary>
		private bool m_isApplyToAll;
		/// <summary>
		/// Holds every option added so far. The control's item setter clears and refills the combo,
		/// so the whole list is pushed on each add.
		/// </summary>
		List<string> m_modelLayoutOptionList = new List<string>();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox m_preserveLocationCheckBox;
		private System.Windows.Forms.RadioButton m_useOneFolderButton;
		private System.Windows.Forms.RadioButton m_useOrganizedFolderButton;
		private System.Windows.Forms.Button m_Help;
		private System.Windows.Forms.Button m_Cancel;
		private System.Windows.Forms.Button m_OKButton;
		private System.Windows.Forms.TableLayoutPanel m_layoutPanel;
		private System.Windows.Forms.Panel m_buttonPanel;

		#region Constructors

		////////////////////////////////////////////////////////////////////////
		/// <summary>
		///		Constructor
		/// </summary>
		////////////////////////////////////////////////////////////////////////
		public CheckInSettingsDialog( bool isJobQueueEnabled )
		{
			Util.FixFPU();
			InitializeComponent();

			//
			// Help Information			
			//
			this.HelpKeyword = CheckinSettingsHelpTopic + ".htm";

			// Must follow InitializeComponent, because the setter places the publish option
			// control into m_layoutPanel. After construction m_publishOptionControl is never null.
			IsJobQueueEnabled = isJobQueueEnabled;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds a new option to the combobox
		/// </summary>
		/// <param name="item">String to be added</param>
		/// <returns>Zero indexed position of added item</returns>
		public int AddItemToPublishOptionListComboBox( String item )
		{
			m_modelLayoutOptionList.Add( item );

			if (m_publishOptionControl != null)
			{
				// Clearing and refilling the combo resets its selection to -1, so set
				// ModelLayoutOptionIndex only after all items are added.
				m_publishOptionControl.ListComboBoxItems = m_modelLayoutOptionList;
			}

			// Index of the new item, e.g. the third item added returns 2.
			return m_modelLayoutOptionList.Count - 1;
		}

		/// <summary>
		/// Falls back to local publishing when the job server is not available
		/// </summary>
		private void FilterPublishMethod(bool isJobServerEnabled)
		{
			// Only UseJobServer is downgraded. NoDwfPublish and DwfPublishDisabled are kept as
			// they are.
			if (!isJobServerEnabled && m_publishMethod == AbstractPublishOptionControl.PublishMethod.UseJobServer)
			{
				m_publishMethod = AbstractPublishOptionControl.PublishMethod.LocallyCreateDwf;
			}
		}
		#endregion

		#region Properties

		public System.Windows.Forms.Control GetOKButton
		{
			get
			{ 
				return m_OKButton;
			}
		} 
		
		public System.Windows.Forms.Control GetCancelButton
		{
			get
			{
				return m_Cancel;
			}
		} 
		public System.Windows.Forms.Control GetHelpButton
		{
			get
			{
				return m_Help;
			}
		}

		public bool PreserveLocationCheckBoxChecked
		{
			get
			{
				return m_preserveLocationCheckBox.Checked;
			}
			set
			{
				m_preserveLocationCheckBox.Checked = value;
			}
		}

		public bool UseOneFolderButtonCheckBoxChecked
		{
			get
			{
				return m_useOneFolderButton.Checked;
			}
			set
			{
				m_useOneFolderButton.Checked = value;
			}
		}
		public bool UseOrganizedFolderButtonCheckBoxChecked
		{
			get
			{
				return m_useOrganizedFolderButton.Checked;
			}
			set
			{
				m_useOrganizedFolderButton.Checked = value;
			}
		}
		public bool PreserveLocationCheckBoxEnabled
		{
			get
			{
				return m_preserveLocationCheckBox.Enabled;
			}
			set
			{
				m_preserveLocationCheckBox.Enabled = value;
			}
		}
		public bool UseOneFolderButtonCheckBoxEnabled
		{
			get
			{
				return m_useOneFolderButton.Enabled;
			}
			set
			{
				m_useOneFolderButton.Enabled = value;
			}
		}
		public bool UseOrganizedFolderButtonCheckBoxEnabled
		{
			get
			{
				return m_useOrganizedFolderButton.Enabled;
			}
			set
			{
				m_useOrganizedFolderButton.Enabled = value;
			}
		}


		/// <summary>
		/// Write-only. Each assignment swaps in a new publish option control, either the job-server
		/// variant or the local-only variant.
		/// </summary>
		bool IsJobQueueEnabled
		{
			set
			{
				//dynamically create the correct control to use for this instance of checkin settings dialog
				//first remove whatever control was in place there
				m_layoutPanel.Controls.Remove(m_publishOptionControl);

				if (value)
				{
					PublishOptionControlWithJobServer publishOptionControlWithJobServer = new PublishOptionControlWithJobServer();
					// Only the job-server variant raises JobServerPublishEnabled, so the
					// job-server option index is applied only there.
					publishOptionControlWithJobServer.JobServerPublishEnabled += new EventHandler(this.PublishOptionControlWithJobServer_JobServerPublishEnabled);
					m_publishOptionControl = publishOptionControlWithJobServer;
				}
				else
				{
					m_publishOptionControl = new PublishOptionControlWithoutJobServer();
				}

				//add the chosen control to the layout panel
				m_layoutPanel.Controls.Add(m_publishOptionControl, 0, 1);

				// layout - ensure the publish option control size
				m_publishOptionControl.Dock = DockStyle.Fill;
				m_publishOptionControl.TabIndex = 1;

				//let the control determine the dialog size
				this.Size = new Size(0,0);

				//we might need to prevent the user from selecting 
				//methods that are not allowed
				FilterPublishMethod(value);
			}
		}

		/// <summary>
		/// Allows for an optional automatic change of the UI for an ACE specific check-in
		/// </summary>
		public bool IsAceCheckIn
		{
			set
			{
				m_isAceCheckIn = value;
				// The field keeps the value, and the control receives it whenever it exists.
				if (m_publishOptionControl != null)
				{
					m_publishOptionControl.IsAceCheckIn = value;
				}
			}
		}
		/// <summary>
		/// Publish method to be used when creating/copying a file in the vault.
		/// </summary>
		public AbstractPublishOptionControl.PublishMethod SelectedPublishMethod
		{
			get
			{
				// Reads back from the control, so the cached field follows what the user picked
				// rather than what was last assigned.
				m_publishMethod = m_publishOptionControl.SelectedPublishMethod;
				return m_publishMethod;
			}
			set
			{
				m_publishMethod = value;
				if (m_publishOptionControl != null)
				{
					m_publishOptionControl.SelectedPublishMethod = value;
				}
			}
		}

		/// <summary>
		/// Text of the additional option selected.
		/// </summary>
		public String ModelLayoutOption
		{
			get
			{
				// Needs an item selected in the combo. See ModelLayoutOptionString.
				m_modelLayoutOption = m_publishOptionControl.ModelLayoutOptionIndex;
				return m_publishOptionControl.ModelLayoutOptionString;
			}
		}

        /// <summary>
        /// Zero indexed position of Additional options selected.
        /// </summary>
        public int ModelLayoutOptionIndex
        {
            set
            {
                m_modelLayoutOption = value;
                if (m_publishOptionControl != null)
                {
                    m_publishOptionControl.ModelLayoutOptionIndex = value;
                }
            }
        }

		/// <summary>
		/// Zero indexed position to be selected when user chooses publish via Job Server
		/// </summary>
		public	int ModelLayoutOptionIndexForJobServer
		{
			set
			{
				// Only stored here. It is applied when the job-server variant raises
				// JobServerPublishEnabled.
				m_modelLayoutOptionIndexForJobServer = value;
			}
		}
		/// <summary>
		/// Flag to Apply to all
		/// </summary>
		public bool IsApplyToAll
		{
			get
			{
				// Reads back from the control, replacing whatever value was assigned earlier.
				m_isApplyToAll = m_publishOptionControl.IsApplyToAll;
				return m_isApplyToAll;
			}
			set
			{
				m_isApplyToAll = value;
				if (m_publishOptionControl != null)
				{
					m_publishOptionControl.IsApplyToAll = value;
				}
			}
		}

		#endregion

		#region Events

		/// <summary>
		///	Raised when the OK button is clicked
		/// </summary>
		public event EventHandler OnCheckInSettingsDlgOKButton;

		/// <summary>
		/// Runs in addition to the button's DialogResult.OK, which closes the dialog.
		/// </summary>
		void m_OKButton_Click(object sender, EventArgs e)
		{
			// Raise the OK button event
			if( OnCheckInSettingsDlgOKButton != null )
				OnCheckInSettingsDlgOKButton(this,e);		
		}

		/// <summary>
		/// Assigning through this property replaces every subscriber of the event instead of adding
		/// one.
		/// </summary>
		public EventHandler OKButtonClicked
		{
			get
			{
				return OnCheckInSettingsDlgOKButton;
			}
			set
			{
				OnCheckInSettingsDlgOKButton = value;
			}
		}

		/// <summary>
		///	Raised when the Help button is clicked
		/// </summary>
		public event EventHandler OnCheckInSettingsDlgHelpButton;

		void m_Help_Click(object sender, EventArgs e)
		{
			// Throw the OnHelpEvent for the Helpsystem					
			if( OnCheckInSettingsDlgHelpButton != null )
				OnCheckInSettingsDlgHelpButton(this,e);		
		}

		public EventHandler OnCheckInSettingsDlgHelpButtonClicked
		{
			get
			{
				return OnCheckInSettingsDlgHelpButton;
			}
			set
			{
				OnCheckInSettingsDlgHelpButton = value;
			}
		}
		/// <summary>
		///	Raised when the extract data button changes
		/// </summary>
		public event EventHandler OnCheckInSettingsDlgExtractDataButton;

		void m_ExtractDataButton_CheckedChanged(object sender, EventArgs e)
		{
			// Throw the OnExtractDataEvent in the Dialog							
			if( OnCheckInSettingsDlgExtractDataButton != null )
				OnCheckInSettingsDlgExtractDataButton(this,e);		
		}

		public EventHandler OnCheckInSettingsDlgExtractDataButtonClicked
		{
			get
			{
				return OnCheckInSettingsDlgExtractDataButton;
			}
			set
			{
				OnCheckInSettingsDlgExtractDataButton = value;
			}
		}

		/// <summary>
		///	Raised when the template list selection changes
		/// </summary>
		public event EventHandler OnCheckInSettingsDlgtemplateListComboChanged;

		void m_templateListCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Throw the OntemplateListComboChanged event in the Dialog							
			if( OnCheckInSettingsDlgtemplateListComboChanged != null )
				OnCheckInSettingsDlgtemplateListComboChanged(this,e);		
		}

		public EventHandler OnCheckInSettingsDlgTemplateListComboChangedClicked
		{
			get
			{
				return OnCheckInSettingsDlgtemplateListComboChanged;
			}
			set
			{
				OnCheckInSettingsDlgtemplateListComboChanged = value;
			}
		}

		/// <summary>
		/// Handling checkbox state.
		/// </summary>
		/// 
		public void PublishOptionControlWithJobServer_JobServerPublishEnabled(object sender, EventArgs e)
		{
			// land here only if "Publish via Job Server" checked
			m_publishOptionControl.ModelLayoutOptionIndex = m_modelLayoutOptionIndexForJobServer;

		}
		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Row 1 of m_layoutPanel is left empty here. The IsJobQueueEnabled setter fills it with
		/// the publish option control.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckInSettingsDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_preserveLocationCheckBox = new System.Windows.Forms.CheckBox();
			this.m_useOneFolderButton = new System.Windows.Forms.RadioButton();
			this.m_useOrganizedFolderButton = new System.Windows.Forms.RadioButton();
			this.m_Help = new System.Windows.Forms.Button();
			this.m_Cancel = new System.Windows.Forms.Button();
			this.m_OKButton = new System.Windows.Forms.Button();
			this.m_layoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.m_buttonPanel = new System.Windows.Forms.Panel();
			this.groupBox1.SuspendLayout();
			this.m_layoutPanel.SuspendLayout();
			this.m_buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.m_preserveLocationCheckBox);
			this.groupBox1.Controls.Add(this.m_useOneFolderButton);
			this.groupBox1.Controls.Add(this.m_useOrganizedFolderButton);
			this.groupBox1.MinimumSize = new System.Drawing.Size(308, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// m_preserveLocationCheckBox
			// 
			resources.ApplyResources(this.m_preserveLocationCheckBox, "m_preserveLocationCheckBox");
			this.m_preserveLocationCheckBox.Name = "m_preserveLocationCheckBox";
			this.m_preserveLocationCheckBox.UseVisualStyleBackColor = true;
			// 
			// m_useOneFolderButton
			// 
			resources.ApplyResources(this.m_useOneFolderButton, "m_useOneFolderButton");
			this.m_useOneFolderButton.Name = "m_useOneFolderButton";
			this.m_useOneFolderButton.TabStop = true;
			this.m_useOneFolderButton.UseVisualStyleBackColor = true;
			// 
			// m_useOrganizedFolderButton
			// 
			resources.ApplyResources(this.m_useOrganizedFolderButton, "m_useOrganizedFolderButton");
			this.m_useOrganizedFolderButton.Name = "m_useOrganizedFolderButton";
			this.m_useOrganizedFolderButton.TabStop = true;
			this.m_useOrganizedFolderButton.UseVisualStyleBackColor = true;
			// 
			// m_Help
			// 
			resources.ApplyResources(this.m_Help, "m_Help");
			this.m_Help.Name = "m_Help";
			this.m_Help.UseVisualStyleBackColor = true;
			this.m_Help.Click += new System.EventHandler(this.m_Help_Click);
			// 
			// m_Cancel
			// 
			this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.m_Cancel, "m_Cancel");
			this.m_Cancel.Name = "m_Cancel";
			this.m_Cancel.UseVisualStyleBackColor = true;
			// 
			// m_OKButton
			// 
			this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.m_OKButton, "m_OKButton");
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.UseVisualStyleBackColor = true;
			this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
			// 
			// m_layoutPanel
			// 
			resources.ApplyResources(this.m_layoutPanel, "m_layoutPanel");
			this.m_layoutPanel.Controls.Add(this.m_buttonPanel, 0, 2);
			this.m_layoutPanel.Controls.Add(this.groupBox1, 0, 0);
			this.m_layoutPanel.Name = "m_layoutPanel";
			// 
			// m_buttonPanel
			// 
			resources.ApplyResources(this.m_buttonPanel, "m_buttonPanel");
			this.m_buttonPanel.Controls.Add(this.m_OKButton);
			this.m_buttonPanel.Controls.Add(this.m_Help);
			this.m_buttonPanel.Controls.Add(this.m_Cancel);
			this.m_buttonPanel.Name = "m_buttonPanel";
			// 
			// CheckInSettingsDialog
			// 
			this.AcceptButton = this.m_OKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_Cancel;
			this.Controls.Add(this.m_layoutPanel);
			this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "CheckInSettingsDialog";
			this.PersistLocation = true;
			this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.m_layoutPanel.ResumeLayout(false);
			this.m_layoutPanel.PerformLayout();
			this.m_buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}	
}

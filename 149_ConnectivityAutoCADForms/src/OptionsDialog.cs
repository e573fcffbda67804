/*
 * Shows the AutoCAD add-in options, copies stored preference values into its checkboxes on Load,
 * and turns on the Apply button after any edit. On Apply or OK it writes the values back through
 * small static wrapper classes. Each wrapper reads and writes one boolean in the shared global
 * preferences store, keyed by a category string built by PreferenceProfile and a property name.
 * Apply raises IconSizeChanged or IgnoreAutoCADViewOnlyChangesChanged only when that value really
 * changes, then saves the prompt items and the global preferences. The settings buttons open
 * nothing themselves; they raise events for the host to handle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Connectivity.Common;
using Connectivity.Explorer.ComponentModel;
using Connectivity.Explorer.Framework;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// Summary description for OptionsDialog.
	/// </summary>
	public class OptionsDialog : Connectivity.Common.CommonDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button m_helpButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_applyButton;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button m_chkinDlgSettingButton;
		private System.Windows.Forms.CheckBox m_chkInDlgCheckbox;
		private System.Windows.Forms.Button m_chkinDlgCloseSettingButton;
		private System.Windows.Forms.CheckBox m_chkInDlgCloseCheckbox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button m_confPrompts;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox m_largeIconCheckbox;
		private System.Windows.Forms.Button m_autoCheckinSettingButton;
		private System.Windows.Forms.CheckBox m_autoCheckinChkBox;
		private System.Windows.Forms.CheckBox m_IgnoreViewChngCheckbox;

		public OptionsDialog()
		{
            ExplorerApp.Instance.InitializeGlobalDevExpressStyles();

            Util.FixFPU();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must run after InitializeComponent, because it hides controls and reads and moves
			// their designer locations.
			Initialize();

			//This should only be done by the controlling app.
			Util.SetFlatStyleSystem(this);
			// VaultOptionsTopic is a static field, so it is already set before this constructor
			// body runs.
			this.HelpKeyword = VaultOptionsTopic + ".htm";			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog));
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_applyButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_autoCheckinChkBox = new System.Windows.Forms.CheckBox();
            this.m_chkInDlgCloseCheckbox = new System.Windows.Forms.CheckBox();
            this.m_chkinDlgCloseSettingButton = new System.Windows.Forms.Button();
            this.m_autoCheckinSettingButton = new System.Windows.Forms.Button();
            this.m_chkinDlgSettingButton = new System.Windows.Forms.Button();
            this.m_chkInDlgCheckbox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_IgnoreViewChngCheckbox = new System.Windows.Forms.CheckBox();
            this.m_confPrompts = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_largeIconCheckbox = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_helpButton
            // 
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // m_cancelButton
            // 
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_cancelButton, ((bool)(resources.GetObject("m_cancelButton.ShowHelp"))));
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Name = "m_okButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_applyButton
            // 
            resources.ApplyResources(this.m_applyButton, "m_applyButton");
            this.m_applyButton.Name = "m_applyButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_applyButton, ((bool)(resources.GetObject("m_applyButton.ShowHelp"))));
            this.m_applyButton.Click += new System.EventHandler(this.m_applyButton_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.m_autoCheckinChkBox);
            this.groupBox2.Controls.Add(this.m_chkInDlgCloseCheckbox);
            this.groupBox2.Controls.Add(this.m_chkinDlgCloseSettingButton);
            this.groupBox2.Controls.Add(this.m_autoCheckinSettingButton);
            this.groupBox2.Controls.Add(this.m_chkinDlgSettingButton);
            this.groupBox2.Controls.Add(this.m_chkInDlgCheckbox);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Name = "groupBox2";
            this.m_helpProviderDialog.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            // 
            // m_autoCheckinChkBox
            // 
            this.m_autoCheckinChkBox.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.m_autoCheckinChkBox, "m_autoCheckinChkBox");
            this.m_autoCheckinChkBox.Name = "m_autoCheckinChkBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_autoCheckinChkBox, ((bool)(resources.GetObject("m_autoCheckinChkBox.ShowHelp"))));
            this.m_autoCheckinChkBox.CheckedChanged += new System.EventHandler(this.m_autoCheckinChkBox_CheckedChanged);
            // 
            // m_chkInDlgCloseCheckbox
            // 
            this.m_chkInDlgCloseCheckbox.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.m_chkInDlgCloseCheckbox, "m_chkInDlgCloseCheckbox");
            this.m_chkInDlgCloseCheckbox.Name = "m_chkInDlgCloseCheckbox";
            this.m_helpProviderDialog.SetShowHelp(this.m_chkInDlgCloseCheckbox, ((bool)(resources.GetObject("m_chkInDlgCloseCheckbox.ShowHelp"))));
            this.m_chkInDlgCloseCheckbox.CheckedChanged += new System.EventHandler(this.m_chkInDlgCloseCheckbox_CheckedChanged);
            // 
            // m_chkinDlgCloseSettingButton
            // 
            resources.ApplyResources(this.m_chkinDlgCloseSettingButton, "m_chkinDlgCloseSettingButton");
            this.m_chkinDlgCloseSettingButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_chkinDlgCloseSettingButton.Name = "m_chkinDlgCloseSettingButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_chkinDlgCloseSettingButton, ((bool)(resources.GetObject("m_chkinDlgCloseSettingButton.ShowHelp"))));
            this.m_chkinDlgCloseSettingButton.Click += new System.EventHandler(this.m_chkinDlgCloseSettingButton_Click);
            // 
            // m_autoCheckinSettingButton
            // 
            resources.ApplyResources(this.m_autoCheckinSettingButton, "m_autoCheckinSettingButton");
            this.m_autoCheckinSettingButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_autoCheckinSettingButton.Name = "m_autoCheckinSettingButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_autoCheckinSettingButton, ((bool)(resources.GetObject("m_autoCheckinSettingButton.ShowHelp"))));
            this.m_autoCheckinSettingButton.Click += new System.EventHandler(this.m_autoCheckinSettingButton_Click);
            // 
            // m_chkinDlgSettingButton
            // 
            resources.ApplyResources(this.m_chkinDlgSettingButton, "m_chkinDlgSettingButton");
            this.m_chkinDlgSettingButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_chkinDlgSettingButton.Name = "m_chkinDlgSettingButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_chkinDlgSettingButton, ((bool)(resources.GetObject("m_chkinDlgSettingButton.ShowHelp"))));
            this.m_chkinDlgSettingButton.Click += new System.EventHandler(this.m_chkinDlgSettingButton_Click);
            // 
            // m_chkInDlgCheckbox
            // 
            this.m_chkInDlgCheckbox.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.m_chkInDlgCheckbox, "m_chkInDlgCheckbox");
            this.m_chkInDlgCheckbox.Name = "m_chkInDlgCheckbox";
            this.m_helpProviderDialog.SetShowHelp(this.m_chkInDlgCheckbox, ((bool)(resources.GetObject("m_chkInDlgCheckbox.ShowHelp"))));
            this.m_chkInDlgCheckbox.CheckedChanged += new System.EventHandler(this.m_chkInDlgCheckbox_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.m_IgnoreViewChngCheckbox);
            this.groupBox1.Controls.Add(this.m_confPrompts);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_largeIconCheckbox);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Name = "groupBox1";
            this.m_helpProviderDialog.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // m_IgnoreViewChngCheckbox
            // 
            this.m_IgnoreViewChngCheckbox.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.m_IgnoreViewChngCheckbox, "m_IgnoreViewChngCheckbox");
            this.m_IgnoreViewChngCheckbox.Name = "m_IgnoreViewChngCheckbox";
            this.m_helpProviderDialog.SetShowHelp(this.m_IgnoreViewChngCheckbox, ((bool)(resources.GetObject("m_IgnoreViewChngCheckbox.ShowHelp"))));
            this.m_IgnoreViewChngCheckbox.CheckedChanged += new System.EventHandler(this.m_IgnoreViewChngCheckbox_CheckedChanged);
            // 
            // m_confPrompts
            // 
            resources.ApplyResources(this.m_confPrompts, "m_confPrompts");
            this.m_confPrompts.Name = "m_confPrompts";
            this.m_helpProviderDialog.SetShowHelp(this.m_confPrompts, ((bool)(resources.GetObject("m_confPrompts.ShowHelp"))));
            this.m_confPrompts.UseVisualStyleBackColor = true;
            this.m_confPrompts.Click += new System.EventHandler(this.m_confPrompts_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.m_helpProviderDialog.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // m_largeIconCheckbox
            // 
            this.m_largeIconCheckbox.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.m_largeIconCheckbox, "m_largeIconCheckbox");
            this.m_largeIconCheckbox.Name = "m_largeIconCheckbox";
            this.m_helpProviderDialog.SetShowHelp(this.m_largeIconCheckbox, ((bool)(resources.GetObject("m_largeIconCheckbox.ShowHelp"))));
            this.m_largeIconCheckbox.CheckedChanged += new System.EventHandler(this.m_largeIconCheckbox_CheckedChanged);
            // 
            // OptionsDialog
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_applyButton);
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "OptionsDialog";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.OptionsDialog_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Check checkin dialog visiblity and hide or move these checkboxes.
		/// </summary>

		private void Initialize()
		{
			// Load and Apply test these same flags, so a checkbox hidden here never reads or
			// writes its setting.
			if (!ACADAddInPromptManager.ShowCheckInOnDrawingClose)
			{
				m_chkInDlgCloseCheckbox.Visible = false;
				m_chkinDlgCloseSettingButton.Visible = false;
			}

			if (!ACADAddInPromptManager.ShowAutoCheckin)
			{
				m_autoCheckinChkBox.Visible = false;
				m_autoCheckinSettingButton.Visible = false;
			}

			if (!IgnoreAutoCADViewOnlyChanges.Visible)
			{
				m_IgnoreViewChngCheckbox.Visible = false;
			}

			// Center check box if only one is visible.
			if (ACADAddInPromptManager.ShowAutoCheckin && !ACADAddInPromptManager.ShowCheckInOnDrawingClose)
			{
				// When only the auto-checkin row is shown, it moves to the Y halfway between the
				// two rows and keeps its X. For example, close row Y 40 and auto row Y 64 give
				// (40+64)/2 = 52, and the settings button moves to 52 as well.
				Point point = m_chkInDlgCloseCheckbox.Location;
				Point newPoint = new Point(point.X, (m_chkInDlgCloseCheckbox.Location.Y + m_autoCheckinChkBox.Location.Y) / 2);
				m_autoCheckinChkBox.Location = newPoint;
				m_autoCheckinSettingButton.Location = new Point(m_autoCheckinSettingButton.Location.X, newPoint.Y);

			}
			if (!ACADAddInPromptManager.ShowAutoCheckin && ACADAddInPromptManager.ShowCheckInOnDrawingClose)
			{
				// Mirror case: only the on-close row is shown, so it moves to the same midpoint
				// and the auto-checkin row stays hidden.
				Point point = m_chkInDlgCloseCheckbox.Location;
				Point newPoint = new Point(point.X, (m_chkInDlgCloseCheckbox.Location.Y + m_autoCheckinChkBox.Location.Y) / 2);
				m_chkInDlgCloseCheckbox.Location = newPoint;
				m_chkinDlgCloseSettingButton.Location = new Point(m_chkinDlgCloseSettingButton.Location.X, newPoint.Y);

			}
            {
                // The midpoint is always computed, but the large-icon checkbox only moves when the
                // view-only checkbox is hidden, leaving it alone in the middle of the group.
                Point point = m_IgnoreViewChngCheckbox.Location;
                Point newPoint = new Point(point.X, (m_IgnoreViewChngCheckbox.Location.Y + m_largeIconCheckbox.Location.Y) / 2);

                if (!IgnoreAutoCADViewOnlyChanges.Visible)
                {
                    m_largeIconCheckbox.Location = newPoint;
                }
            }
		}		

		private void OptionsDialog_Load(object sender, System.EventArgs e)
		{
			// Setting Checked here can raise CheckedChanged, which turns Apply on; that is why
			// Apply is turned off at the end of Load.
			m_largeIconCheckbox.Checked = UseLargeIcons.Setting;
            if (IgnoreAutoCADViewOnlyChanges.Visible)
            {
                m_IgnoreViewChngCheckbox.Checked = IgnoreAutoCADViewOnlyChanges.Setting;
            }
			m_chkInDlgCheckbox.Checked = SuppressCheckInDialog.SuppressSetting;
			if (ACADAddInPromptManager.ShowCheckInOnDrawingClose)
			{
				// Hidden rows keep their designer state and are not loaded.
				m_chkInDlgCloseCheckbox.Checked = SuppressCheckInDialogOnClose.SuppressSetting;
			}
			if (ACADAddInPromptManager.ShowAutoCheckin)
			{
				m_autoCheckinChkBox.Checked = SuppressCheckInDialogOnAutoCheckin.SuppressSetting;
			}
			// Must stay last. Without it, the dialog would open with Apply already on because of
			// the handlers fired above.
			m_applyButton.Enabled = false;
		}

		/// <summary>
		/// With no subscriber, the button click does nothing.
		/// </summary>
		public event EventHandler SettingsButtonClick;
		private void m_chkinDlgSettingButton_Click(object sender, System.EventArgs e)
		{
			//Activate the settings dialog.
			if( SettingsButtonClick != null )
			{
				SettingsButtonClick( this, e );
			}
		}

		private void m_chkInDlgCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The settings button can be used only while its suppress box is checked.
			m_chkinDlgSettingButton.Enabled = m_chkInDlgCheckbox.Checked;
			m_applyButton.Enabled = true;
		}

		private void m_chkInDlgCloseCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_chkinDlgCloseSettingButton.Enabled = m_chkInDlgCloseCheckbox.Checked;
			m_applyButton.Enabled = true;
		}

		private void m_okButton_Click(object sender, System.EventArgs e)
		{
			// OK first writes everything through Apply. The button's DialogResult of OK then
			// closes the dialog.
			m_applyButton_Click(sender, e);
		}

		private void m_helpButton_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		//Notification for listeners to handle large icon settings.
		public event System.EventHandler IconSizeChanged;

        //Notification for listeners to handle AutoCAD View-Only Change settings.
        public event System.EventHandler IgnoreAutoCADViewOnlyChangesChanged;

		private void m_applyButton_Click(object sender, System.EventArgs e)
		{
			// Apply turns itself off, so it comes back on only after a later edit or a call to
			// setApplyButtonEnabled.
			m_applyButton.Enabled= false;
			SuppressCheckInDialog.SuppressSetting = m_chkInDlgCheckbox.Checked;
			if (ACADAddInPromptManager.ShowCheckInOnDrawingClose)
			{
				// A hidden option keeps whatever value is already stored.
				SuppressCheckInDialogOnClose.SuppressSetting = m_chkInDlgCloseCheckbox.Checked;
			}
			if (ACADAddInPromptManager.ShowAutoCheckin)
			{
				SuppressCheckInDialogOnAutoCheckin.SuppressSetting = m_autoCheckinChkBox.Checked;
			}

			// The stored value is compared first, so listeners hear IconSizeChanged only on a real
			// change and not on every Apply.
			if (UseLargeIcons.Setting != m_largeIconCheckbox.Checked)
			{
				UseLargeIcons.Setting = m_largeIconCheckbox.Checked;
				
				if (IconSizeChanged != null)
				{
					IconSizeChanged(this, e);
				}
			}

			// While the option is hidden, its stored value is never touched and no event is
			// raised.
			if (IgnoreAutoCADViewOnlyChanges.Visible &&
				IgnoreAutoCADViewOnlyChanges.Setting != m_IgnoreViewChngCheckbox.Checked)
			{
				IgnoreAutoCADViewOnlyChanges.Setting = m_IgnoreViewChngCheckbox.Checked;
				
				if (IgnoreAutoCADViewOnlyChangesChanged != null)
				{
					IgnoreAutoCADViewOnlyChangesChanged(this, e);
				}
			}

			// Check for any prompt configuration changes
			ACADAddInPromptManager.PromptManager.SavePromptItems();

            // The Set calls above only change the in-memory preferences object; this Save persists
            // it under the name "GlobalPreferences".
            Connectivity.Common.GlobalPreferences global = ExplorerApp.GlobalPreferences;
            global.Save("GlobalPreferences");
		}

		public event EventHandler SettingsOnCloseButtonClick;
		private void m_chkinDlgCloseSettingButton_Click(object sender, System.EventArgs e)
		{
			//Activate the settings dialog.
			if( SettingsOnCloseButtonClick != null )
			{
				SettingsOnCloseButtonClick( this, e );
			}		
		}

		/// <summary>
		/// Cancel writes nothing. The button's DialogResult of Cancel closes the dialog, so edits
		/// made since the last Apply are dropped.
		/// </summary>
		private void m_cancelButton_Click(object sender, System.EventArgs e)
		{
		
		}

        private static ResourceUtil m_resourceUtil = new ResourceUtil("Connectivity.AutoCAD.Forms.Resource", System.Reflection.Assembly.GetExecutingAssembly());

        private static string VaultOptionsTopic = "DLG_HELP_VAULT_OPTIONS";
		/// <summary>
		/// Lets the host mark the dialog as having unsaved changes, for example after one of the
		/// settings events it handles.
		/// </summary>
		public void setApplyButtonEnabled(bool bEnabled)
		{
			m_applyButton.Enabled = bEnabled;
		}
		private void m_confPrompts_Click(object sender, System.EventArgs e)
		{
			// Apply is turned on only when the prompt dialog returns OK; the prompt items are
			// saved later by SavePromptItems in Apply.
			PromptConfigurationDialog dlg = new PromptConfigurationDialog( ACADAddInPromptManager.PromptManager );
			if( DialogResult.OK == dlg.ShowDialog() )
			{
				m_applyButton.Enabled = true;
			}
		}

		private void m_autoCheckinChkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same rule as the other suppress boxes: the settings button is usable only while the
			// box is checked.
			m_autoCheckinSettingButton.Enabled = m_autoCheckinChkBox.Checked;
			m_applyButton.Enabled= true;

		}

		public event EventHandler SettingsOnAutoCheckinCheckinClick;
		private void m_autoCheckinSettingButton_Click(object sender, System.EventArgs e)
		{
		    // Activate the settings dialog.
			if( SettingsOnAutoCheckinCheckinClick != null )
			{
				// With no subscriber, the click does nothing.
				SettingsOnAutoCheckinCheckinClick( this, e );
			}		
		}

		private void m_largeIconCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_applyButton.Enabled = true;
		}

        private void m_IgnoreViewChngCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
            m_applyButton.Enabled = true;
		}
	}
	
	/// <summary>
	/// This class hides Connectivity.Common.GlobalPreferences inside this namespace, which is why
	/// the full name is written wherever the real store is meant. Every call fetches
	/// ExplorerApp.GlobalPreferences afresh.
	/// </summary>
	internal static class GlobalPreferences
	{
		public static bool Get(string categoryName, string prefName, bool defaultValue)
		{
            Connectivity.Common.GlobalPreferences global = ExplorerApp.GlobalPreferences;
            return global.Get(categoryName, prefName, defaultValue);
		}

		public static void Set(string categoryName, string prefName, bool prefValue)
		{
            Connectivity.Common.GlobalPreferences global = ExplorerApp.GlobalPreferences;
            global.Set(categoryName, prefName, prefValue);
		}
	}

	public class UseLargeIcons
	{
        /// <summary>
        /// The category key comes from PreferenceProfile; when nothing is stored, Setting reads as
        /// false.
        /// </summary>
        private static string CATEGORY = PreferenceProfile.PrefixCatWithVersionAndProfile("ACADAddIn Options");
        private const string PROPERTY = "Use Large Icons";

        public UseLargeIcons()
		{
		}

		public static bool Setting
		{
			get
			{
                return GlobalPreferences.Get(CATEGORY, PROPERTY, false);
			}
			set
			{
                GlobalPreferences.Set(CATEGORY, PROPERTY, value);
			}
		}
	}

    public class IgnoreAutoCADViewOnlyChanges
    {
        private static string CATEGORY = PreferenceProfile.PrefixCatWithVersionAndProfile("ACADAddIn Options");
        private const string PROPERTY = "Ignore AutoCAD View Only Changes";
        /// <summary>
        /// The host may change this value; the getter also uses it as the fallback when nothing is
        /// stored.
        /// </summary>
        private static bool m_DefaultSetting = false;
        /// <summary>
        /// When false, the dialog hides and skips this option, and Setting reports DefaultSetting.
        /// </summary>
        private static bool m_Visible = true;

        public IgnoreAutoCADViewOnlyChanges()
        {
        }

        public static bool DefaultSetting
        {
            get
            {
                return m_DefaultSetting;
            }
            set
            {
                m_DefaultSetting = value;
            }
        }

        public static bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }

        public static bool Setting
        {
            get
            {
                // While hidden, the stored value is ignored. For example, stored true with
                // DefaultSetting false reads as false.
                if (!m_Visible)
                    return m_DefaultSetting;

                return GlobalPreferences.Get(CATEGORY, PROPERTY, m_DefaultSetting);
            }
            set
            {
                // The setter writes even while hidden; only the getter checks m_Visible.
                GlobalPreferences.Set(CATEGORY, PROPERTY, value);
            }
        }
    }

    /// <summary>
    /// The three suppress classes share one property name and differ only in category, so each
    /// check-in case keeps its own value.
    /// </summary>
    public class SuppressCheckInDialog
	{
		private const string SUPPRESS_SETTING = "Suppress CheckIn Dialog";
        private static string CATEGORY = PreferenceProfile.PrefixCatWithVersionAndProfile("Checkin Dlg Options");

		public SuppressCheckInDialog()
		{
		}

		public static bool SuppressSetting
		{
			get
			{
                return GlobalPreferences.Get(CATEGORY, SUPPRESS_SETTING, false);
			}
			set
			{
                GlobalPreferences.Set(CATEGORY, SUPPRESS_SETTING, value);
			}
		}
	}

	public class SuppressCheckInDialogOnClose
	{
		private const string SUPPRESS_SETTING = "Suppress CheckIn Dialog";
        /// <summary>
        /// Same property name as SuppressCheckInDialog, but this separate category keeps the
        /// on-close value apart.
        /// </summary>
        static private string CATEGORY = PreferenceProfile.PrefixCatWithVersionAndProfile("Checkin Dlg On Close Options");

		public SuppressCheckInDialogOnClose()
		{
		}

		public static bool SuppressSetting
		{
			get
			{
				return GlobalPreferences.Get(CATEGORY, SUPPRESS_SETTING, false);
			}
			set
			{
				GlobalPreferences.Set(CATEGORY, SUPPRESS_SETTING, value);
			}
		}
	}

	public class SuppressCheckInDialogOnAutoCheckin
	{
		private const string SUPPRESS_SETTING = "Suppress CheckIn Dialog";
		/// <summary>
		/// A third category, so the auto-checkin value does not clash with the other two; its
		/// default is also false.
		/// </summary>
		static private string CATEGORY = PreferenceProfile.PrefixCatWithVersionAndProfile("CheckIn On Auto Checkin Options");

		public SuppressCheckInDialogOnAutoCheckin()
		{
		}

		public static bool SuppressSetting
		{
			get
			{
				return GlobalPreferences.Get(CATEGORY,SUPPRESS_SETTING, false);
			}
			set
			{
				GlobalPreferences.Set(CATEGORY, SUPPRESS_SETTING, value);
			}
		}
	}
}

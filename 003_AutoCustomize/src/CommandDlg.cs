/*
 * Provides a dialog for editing the commands of a UserCommandsProject, grouped by module.
 * Selecting a module in the combo box fills the command list, and selecting a command loads its
 * display name, tooltip, brief description and icon into the edit controls. Any text edit enables
 * Apply, and Apply writes those fields back and calls Update on the command. m_editedCmd remembers
 * whose values the text boxes hold, so pending edits are applied when another command is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AutoCustomize
{
	public class CommandDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label DescLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button ApplyButton;
		private System.Windows.Forms.TextBox DescText;
		private System.Windows.Forms.TextBox DisplayNameText;
		private System.Windows.Forms.TextBox ToolTipText;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ListBox CommandsList;
		private System.Windows.Forms.ComboBox EnvironmentComoboBox;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.PictureBox CommandIcon;

		/// <summary>
		/// The project whose modules fill the combo box; it must be set before UpdateAll runs.
		/// </summary>
		UserCommandsProject  m_aCmdProject;
		/// <summary>
		/// The command whose values the text boxes currently show.
		/// </summary>
		UserCommand          m_editedCmd;

		/// <summary>
		/// UpdateAll comes after InitializeComponent because it fills the controls and sets their
		/// selection, which sets off the handlers that fill the rest of the dialog.
		/// </summary>
		public CommandDlg( UserCommandsProject  aCmdProject )
		{
			InitializeComponent();
			m_aCmdProject = aCmdProject;
			UpdateAll();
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
			this.DescLabel = new System.Windows.Forms.Label();
			this.DescText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.DisplayNameText = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ToolTipText = new System.Windows.Forms.TextBox();
			this.ApplyButton = new System.Windows.Forms.Button();
			this.CommandsList = new System.Windows.Forms.ListBox();
			this.EnvironmentComoboBox = new System.Windows.Forms.ComboBox();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.CommandIcon = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// DescLabel
			// 
			this.DescLabel.Location = new System.Drawing.Point(8, 104);
			this.DescLabel.Name = "DescLabel";
			this.DescLabel.Size = new System.Drawing.Size(248, 16);
			this.DescLabel.TabIndex = 0;
			this.DescLabel.Text = "One line description";
			// 
			// DescText
			// 
			this.DescText.Location = new System.Drawing.Point(8, 120);
			this.DescText.Name = "DescText";
			this.DescText.Size = new System.Drawing.Size(360, 20);
			this.DescText.TabIndex = 1;
			this.DescText.Text = "";
			this.DescText.TextChanged += new System.EventHandler(this.DescText_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Display Name";
			// 
			// DisplayNameText
			// 
			this.DisplayNameText.Location = new System.Drawing.Point(8, 32);
			this.DisplayNameText.Name = "DisplayNameText";
			this.DisplayNameText.Size = new System.Drawing.Size(248, 20);
			this.DisplayNameText.TabIndex = 3;
			this.DisplayNameText.Text = "";
			this.DisplayNameText.TextChanged += new System.EventHandler(this.DisplayNameText_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(248, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Tool tip text";
			// 
			// ToolTipText
			// 
			this.ToolTipText.Location = new System.Drawing.Point(8, 80);
			this.ToolTipText.Name = "ToolTipText";
			this.ToolTipText.Size = new System.Drawing.Size(248, 20);
			this.ToolTipText.TabIndex = 5;
			this.ToolTipText.Text = "";
			this.ToolTipText.TextChanged += new System.EventHandler(this.ToolTipText_TextChanged);
			// 
			// ApplyButton
			// 
			this.ApplyButton.Enabled = false;
			this.ApplyButton.Location = new System.Drawing.Point(264, 304);
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.Size = new System.Drawing.Size(104, 32);
			this.ApplyButton.TabIndex = 6;
			this.ApplyButton.Text = "Apply";
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// CommandsList
			// 
			this.CommandsList.Location = new System.Drawing.Point(0, 40);
			this.CommandsList.Name = "CommandsList";
			this.CommandsList.Size = new System.Drawing.Size(200, 316);
			this.CommandsList.TabIndex = 7;
			this.CommandsList.SelectedIndexChanged += new System.EventHandler(this.CommandsList_SelectedIndexChanged);
			// 
			// EnvironmentComoboBox
			// 
			this.EnvironmentComoboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EnvironmentComoboBox.Location = new System.Drawing.Point(64, 8);
			this.EnvironmentComoboBox.Name = "EnvironmentComoboBox";
			this.EnvironmentComoboBox.Size = new System.Drawing.Size(136, 21);
			this.EnvironmentComoboBox.TabIndex = 8;
			this.EnvironmentComoboBox.SelectedIndexChanged += new System.EventHandler(this.EnvironmentComoboBox_SelectedIndexChanged);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(8, 160);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(360, 136);
			this.richTextBox1.TabIndex = 9;
			this.richTextBox1.Text = "No help available";
			this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 144);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(360, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Description";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Commands:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.CommandIcon,
																					this.label5,
																					this.richTextBox1,
																					this.DescLabel,
																					this.DescText,
																					this.label1,
																					this.DisplayNameText,
																					this.label2,
																					this.label3,
																					this.ToolTipText,
																					this.ApplyButton});
			this.groupBox1.Location = new System.Drawing.Point(208, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 344);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Command";
			// 
			// CommandIcon
			// 
			this.CommandIcon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.CommandIcon.Location = new System.Drawing.Point(264, 32);
			this.CommandIcon.Name = "CommandIcon";
			this.CommandIcon.Size = new System.Drawing.Size(96, 72);
			this.CommandIcon.TabIndex = 12;
			this.CommandIcon.TabStop = false;
			this.CommandIcon.Click += new System.EventHandler(this.CommandIcon_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(264, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 11;
			this.label5.Text = "Icon";
			// 
			// CommandDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(584, 362);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.label4,
																		  this.EnvironmentComoboBox,
																		  this.CommandsList});
			this.Name = "CommandDlg";
			this.Text = "Edit project";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void UpdateAll()
		{
			EnvironmentComoboBox.Items.Clear();
			CommandsList.Items.Clear();

			bool  bFirst = false;

			foreach( UserCommands  aModule in m_aCmdProject.GetModules() )
			{
				EnvironmentComoboBox.Items.Add( aModule );
				bFirst = true;
			}

			// bFirst is true only if at least one module was added, so index 0 is never selected
			// in an empty list; selecting it fills the command list through
			// EnvironmentComoboBox_SelectedIndexChanged.
			if( bFirst )
				EnvironmentComoboBox.SelectedIndex = 0;
		}

		private void ApplyButton_Click(object sender, System.EventArgs e)
		{
			UserCommand  aCmd = (UserCommand)CommandsList.SelectedItem;
			if( aCmd!=null )
				ApplyChangesToCommand( aCmd );
		}

		/// <summary>
		/// Only the display name, brief description and tooltip are copied into the command.
		/// </summary>
		private void ApplyChangesToCommand( UserCommand aCmd )
		{
			aCmd.m_strDisplayName    = DisplayNameText.Text;
			aCmd.m_strBriefDescription = DescText.Text;
			aCmd.m_strTooltip        = ToolTipText.Text;
		
			aCmd.Update();
			ApplyButton.Enabled = false;
		}

		/// <summary>
		/// Refills the command list from the chosen module; for a module with three commands, index
		/// 0 is selected, which loads the first command into the edit controls.
		/// </summary>
		private void EnvironmentComoboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CommandsList.Items.Clear();
			UserCommands  aModule = (UserCommands)EnvironmentComoboBox.SelectedItem;

			bool   bFirst = false;
			
			// Fill the command list
			foreach( UserCommand  aCmd in aModule.GetCommands() )
			{
				CommandsList.Items.Add( aCmd );
				bFirst = true;
			}

			if( bFirst )
				CommandsList.SelectedIndex = 0;
		}

		private void CommandsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With no items there is no command to show.
			if( CommandsList.Items.Count==0 )
				return;

			// Saves unapplied edits to the previous command before its values in the text boxes
			// are overwritten.
			if( ApplyButton.Enabled && m_editedCmd!=null )
				ApplyChangesToCommand( m_editedCmd );

			UserCommand aCmd = (UserCommand)CommandsList.SelectedItem;
			m_editedCmd = aCmd;

			DisplayNameText.Text = aCmd.m_strDisplayName;
			DescText.Text = aCmd.m_strBriefDescription;
			ToolTipText.Text = aCmd.m_strTooltip;

			CommandIcon.Image = aCmd.GetSmallImage();

			// Setting the text boxes above raises TextChanged, which enables Apply, so it is
			// disabled again only after they are all loaded.
			ApplyButton.Enabled = false;
		}

		private void CommandIcon_Click(object sender, System.EventArgs e)
		{
			if( CommandsList.Items.Count==0 )
				return;

			UserCommand aCmd = (UserCommand)CommandsList.SelectedItem;

			string  strDir = NamingConvention.GetIconsFolder();
			OpenFileDialog  aDlg = new OpenFileDialog();
			aDlg.InitialDirectory = strDir;
			aDlg.Multiselect = false;
			aDlg.RestoreDirectory = true;
			aDlg.Title = "Select icon for command: " + DisplayNameText.Text;
			aDlg.FileName = aCmd.GetIconFile();
			aDlg.CheckFileExists = true;
			aDlg.CheckPathExists = true;
			aDlg.Filter = "Icon files (*.ico)|*.ico|Bitmap files (*.bmp)|*.bmp";
			aDlg.FilterIndex = 1;
			if( aDlg.ShowDialog()==DialogResult.OK )
			{
				string strFileName = System.IO.Path.GetFileName( aDlg.FileName );
				// If the command does not accept the bare file name, the chosen file is copied,
				// overwriting any existing one, to the path GetIconFile gives for that name, and
				// the call is tried again.
				if( !aCmd.SetIconFile( strFileName ) )
				{
					// Copy the file to the icons directory
					System.IO.File.Copy( aDlg.FileName, aCmd.GetIconFile(strFileName), true );
					if( !aCmd.SetIconFile( strFileName ) )
						MessageBox.Show( "Failed to change the icon" );
				}

				CommandIcon.Image = aCmd.GetSmallImage();
				// The new icon counts as an edit waiting to be applied.
				ApplyButton.Enabled = true;
			}
		}

		/// <summary>
		/// Every text edit marks the command as changed.
		/// </summary>
		private void DisplayNameText_TextChanged(object sender, System.EventArgs e)
		{
			ApplyButton.Enabled = true;
		}

		private void ToolTipText_TextChanged(object sender, System.EventArgs e)
		{
			ApplyButton.Enabled = true;		
		}

		private void DescText_TextChanged(object sender, System.EventArgs e)
		{
			ApplyButton.Enabled = true;
		}

		private void richTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			ApplyButton.Enabled = true;		
		}
	}
}

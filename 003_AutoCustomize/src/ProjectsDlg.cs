using System;
using System.Windows.Forms;
using Inventor;

namespace AutoCustomize
{
	/// <summary>
	/// The AutoCustomize... command: lists the macro projects that get toolbars and the VBA projects
	/// loaded in the host, and adds, removes or edits projects through the manager.
	/// </summary>
	public class ProjectsDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox ProjectsList;
		private System.Windows.Forms.ListBox VBAProjectsList;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button RemoveButton;
		private System.Windows.Forms.Button EditButton;
		private System.Windows.Forms.Button CloseButton;

		AutoCustomizeMgr  m_AutoCustomizeMgr;

		public ProjectsDlg( AutoCustomizeMgr  aAutoCustomizeMgr )
		{
			InitializeComponent();
			m_AutoCustomizeMgr = aAutoCustomizeMgr;
			UpdateAll();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ProjectsList = new System.Windows.Forms.ListBox();
			this.VBAProjectsList = new System.Windows.Forms.ListBox();
			this.AddButton = new System.Windows.Forms.Button();
			this.RemoveButton = new System.Windows.Forms.Button();
			this.EditButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(240, 16);
			this.label1.Text = "Projects with toolbars";
			this.ProjectsList.Location = new System.Drawing.Point(8, 24);
			this.ProjectsList.Size = new System.Drawing.Size(240, 199);
			this.label2.Location = new System.Drawing.Point(336, 8);
			this.label2.Size = new System.Drawing.Size(240, 16);
			this.label2.Text = "Loaded VBA projects";
			this.VBAProjectsList.Location = new System.Drawing.Point(336, 24);
			this.VBAProjectsList.Size = new System.Drawing.Size(240, 199);
			this.AddButton.Location = new System.Drawing.Point(256, 24);
			this.AddButton.Size = new System.Drawing.Size(72, 23);
			this.AddButton.Text = "<< Add";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.RemoveButton.Location = new System.Drawing.Point(256, 56);
			this.RemoveButton.Size = new System.Drawing.Size(72, 23);
			this.RemoveButton.Text = "Remove";
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			this.EditButton.Location = new System.Drawing.Point(256, 88);
			this.EditButton.Size = new System.Drawing.Size(72, 23);
			this.EditButton.Text = "Edit...";
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(504, 232);
			this.CloseButton.Size = new System.Drawing.Size(72, 23);
			this.CloseButton.Text = "Close";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(584, 264);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.ProjectsList,
																		  this.label2,
																		  this.VBAProjectsList,
																		  this.AddButton,
																		  this.RemoveButton,
																		  this.EditButton,
																		  this.CloseButton});
			this.Name = "ProjectsDlg";
			this.Text = "AutoCustomize";
			this.ResumeLayout(false);
		}
		#endregion

		private void UpdateAll()
		{
			ProjectsList.Items.Clear();
			VBAProjectsList.Items.Clear();

			foreach( UserCommandsProject  aProject in m_AutoCustomizeMgr.UserCommandsProjects() )
				ProjectsList.Items.Add( aProject );

			foreach( InventorVBAProject  oProject in m_AutoCustomizeMgr.GetApplication().VBAProjects )
				VBAProjectsList.Items.Add( new UserVBAProject( oProject ) );
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			UserVBAProject  aVBAProject = (UserVBAProject)VBAProjectsList.SelectedItem;
			if( aVBAProject==null )
				return;

			if( !m_AutoCustomizeMgr.AddUserProject( aVBAProject.m_Project ) )
				MessageBox.Show( "Failed to add the project: " + aVBAProject.m_Project.Name );
			UpdateAll();
		}

		/// <summary>
		/// The manager forgets the project and detaches its buttons; the configuration file is
		/// rewritten here so the project is not loaded on the next start.
		/// </summary>
		private void RemoveButton_Click(object sender, System.EventArgs e)
		{
			UserCommandsProject  aProject = (UserCommandsProject)ProjectsList.SelectedItem;
			if( aProject==null )
				return;

			m_AutoCustomizeMgr.RemoveUserProject( aProject );
			m_AutoCustomizeMgr.SaveConfiguration();
			UpdateAll();
		}

		/// <summary>
		/// Changes made in the command dialog are applied to the buttons there and saved with the
		/// project's settings when it closes.
		/// </summary>
		private void EditButton_Click(object sender, System.EventArgs e)
		{
			UserCommandsProject  aProject = (UserCommandsProject)ProjectsList.SelectedItem;
			if( aProject==null || aProject.GetModules()==null )
				return;

			CommandDlg  oDialog = new CommandDlg( aProject );
			oDialog.ShowDialog( this );
			aProject.SaveProjectConfiguration();
		}
	}
}

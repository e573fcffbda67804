/*
 * Shows the outcome of a transfer run. On load it picks a heading and a success/failure count line
 * from localized strings based on the run's result. OK, which is also the Enter and Esc button,
 * closes the form, and the report link opens the run's log file.
 */
using System;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Connectivity.Library.Common.Resources;
using Connectivity.Library.Common.ContentCenter.Objects;
using Connectivity.Library.Common.Windows;


namespace TransferUtility.UI
{
	public partial class MigrationResultForm : Form
	{
		public MigrationResultForm(ResourceManagerUtil res, RunResult run)
		{
			InitializeComponent();

			m_res = res;
			m_run = run;

			Initialize();
		}

		private void Initialize()
		{
			FontUtil.SetControlFont(this, InvAppWrapper.CurrentFont);
		}

		private void MigrationResultForm_Load(object sender, EventArgs e)
		{
			// Success and failure share the "finish" wording, and any other result leaves the
			// designer text in place.
			switch (m_run.Result)
			{
				case RunResult.TransferResult.eCancel:
					lblResult.Text = m_res.GetString("TU.MigrationCancel");
                    // Arguments go in the order success count, then failure count.
                    lblResultDetail.Text = string.Format(m_res.GetString("TU.TransferResultCancel"), m_run.NumSuccess, m_run.NumFailed);
					break;
				case RunResult.TransferResult.eSuccess:
				case RunResult.TransferResult.eFail:
					lblResult.Text = m_res.GetString("TU.MigrationFinish");
					lblResultDetail.Text = string.Format(m_res.GetString("TU.TransferResultFinish"), m_run.NumSuccess, m_run.NumFailed);
                    break;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void lnkReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the log path with its associated program.
			System.Diagnostics.Process.Start(m_run.LogFilePath);
		}

		
		private ResourceManagerUtil	m_res = null;
		private RunResult			m_run = null;

    }

}

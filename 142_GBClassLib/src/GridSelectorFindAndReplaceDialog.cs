using System;
using System.Drawing;
using System.Windows.Forms;

namespace GBClassLib
{
	/// <summary>
	/// Find / Replace dialog of the BOM grid. Its buttons call the driving grid's OnFind, OnReplace
	/// and OnReplaceAll; ChangeDriver points it at another grid when the active tab changes.
	/// </summary>
	public class GridSelectorFindAndReplaceDialog : Form
	{
		private TreeListBlockSelector m_driver;
		private TextBox findTextBox = new TextBox();
		private TextBox replaceTextBox = new TextBox();
		private Label replaceLabel = new Label();
		private CheckBox matchCaseCheckBox = new CheckBox();
		private CheckBox searchUpCheckBox = new CheckBox();
		private ComboBox statusComboSearch = new ComboBox();
		private Button findButton = new Button();
		private Button replaceButton = new Button();
		private Button replaceAllButton = new Button();
		private Button closeButton = new Button();

		public GridSelectorFindAndReplaceDialog(Form owner, TreeListBlockSelector driver, bool bReplace, string findText, bool bMatchCase, bool bSearchDown)
		{
			m_driver = driver;
			Owner = owner;
			Label findLabel = new Label();
			findLabel.Text = "Find what:";
			findLabel.SetBounds(8, 12, 80, 16);
			findTextBox.SetBounds(92, 8, 200, 20);
			replaceLabel.Text = "Replace with:";
			replaceLabel.SetBounds(8, 40, 80, 16);
			replaceTextBox.SetBounds(92, 36, 200, 20);
			matchCaseCheckBox.Text = "Match case";
			matchCaseCheckBox.SetBounds(8, 68, 120, 20);
			searchUpCheckBox.Text = "Search up";
			searchUpCheckBox.SetBounds(132, 68, 120, 20);
			statusComboSearch.SetBounds(8, 96, 284, 20);
			findButton.Text = "Find Next";
			findButton.SetBounds(304, 8, 88, 24);
			findButton.Click += delegate { m_driver.OnFind(FindText, MatchCase, !searchUpCheckBox.Checked); };
			replaceButton.Text = "Replace";
			replaceButton.SetBounds(304, 36, 88, 24);
			replaceButton.Click += delegate { m_driver.OnReplace(FindText, MatchCase, !searchUpCheckBox.Checked, replaceTextBox.Text); };
			replaceAllButton.Text = "Replace All";
			replaceAllButton.SetBounds(304, 64, 88, 24);
			replaceAllButton.Click += delegate { m_driver.OnReplaceAll(FindText, MatchCase, replaceTextBox.Text); };
			closeButton.Text = "Close";
			closeButton.DialogResult = DialogResult.Cancel;
			closeButton.SetBounds(304, 92, 88, 24);
			Controls.AddRange(new Control[] { findLabel, findTextBox, replaceLabel, replaceTextBox, matchCaseCheckBox, searchUpCheckBox,
				statusComboSearch, findButton, replaceButton, replaceAllButton, closeButton });
			AcceptButton = findButton;
			CancelButton = closeButton;
			ClientSize = new Size(400, 124);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			FindText = findText;
			MatchCase = bMatchCase;
			searchUpCheckBox.Checked = !bSearchDown;
			IsReplaceDialog = bReplace;
		}

		public string FindText
		{
			get { return findTextBox.Text; }
			set { findTextBox.Text = value; }
		}

		public bool MatchCase
		{
			get { return matchCaseCheckBox.Checked; }
			set { matchCaseCheckBox.Checked = value; }
		}

		/// <summary>
		/// The replace row and buttons show only in the replace form of the dialog.
		/// </summary>
		public bool IsReplaceDialog
		{
			get { return replaceTextBox.Visible; }
			set
			{
				replaceLabel.Visible = replaceTextBox.Visible = replaceButton.Visible = replaceAllButton.Visible = value;
				Text = value ? "Replace" : "Find";
			}
		}

		public bool StatusComboSearchVisible
		{
			get { return statusComboSearch.Visible; }
			set { statusComboSearch.Visible = value; }
		}

		public void ChangeDriver(TreeListBlockSelector driver)
		{
			m_driver = driver;
		}
	}
}

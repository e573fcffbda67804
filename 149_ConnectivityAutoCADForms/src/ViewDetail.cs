/*
 * Shows check-in detail text in a read-only rich text box, with a filter combo and a button that
 * copies the text to the clipboard. The constructor fills the labels and four filter entries from
 * resource strings, and InitCheckinDetails selects the first entry. A filter change clears the
 * text and raises DetailIndexChanged. A subscriber can then read DetailSelectedIndex and refill
 * the box through AppendMessageText.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Connectivity.Common;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// Summary description for ViewDetail.
	/// </summary>
	public class ViewDetail : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Static, so every instance shares one resource reader.
        /// </summary>
        static ResourceUtil m_resourceUtil = new ResourceUtil("Connectivity.AutoCAD.Forms.Resource", System.Reflection.Assembly.GetExecutingAssembly());
        
		private System.Windows.Forms.Button btnCopyClipboard;
		private System.Windows.Forms.ComboBox cbxDetailFilter;
		private System.Windows.Forms.Label lblViewDetails;
		private System.Windows.Forms.RichTextBox rtbCheckinDetail;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Basic constructor
		/// </summary>
		public ViewDetail()
		{
			InitializeComponent();
			lblViewDetails.Text = m_resourceUtil.GetString("lblView");
            btnCopyClipboard.Text = m_resourceUtil.GetString("lblCopy2Clip");

            // The order of these four entries sets the indexes that DetailSelectedIndex returns: 0
            // all, 1 errors, 2 warnings, 3 info.
            cbxDetailFilter.Items.Add(m_resourceUtil.GetString("allDetails"));
            cbxDetailFilter.Items.Add(m_resourceUtil.GetString("errOnly"));
            cbxDetailFilter.Items.Add(m_resourceUtil.GetString("warnOnly"));
            cbxDetailFilter.Items.Add(m_resourceUtil.GetString("infoOnly"));
		}

		public void InitCheckinDetails()
		{
            // In a drop-down-list combo, setting Text to an item's text selects that item; this
            // raises SelectedIndexChanged when the selection changes, which clears the box and
            // notifies subscribers.
            cbxDetailFilter.Text = cbxDetailFilter.Items[0].ToString();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewDetail));
            this.btnCopyClipboard = new System.Windows.Forms.Button();
            this.cbxDetailFilter = new System.Windows.Forms.ComboBox();
            this.lblViewDetails = new System.Windows.Forms.Label();
            this.rtbCheckinDetail = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // btnCopyClipboard
            // 
            resources.ApplyResources(this.btnCopyClipboard, "btnCopyClipboard");
            this.btnCopyClipboard.Name = "btnCopyClipboard";
            this.btnCopyClipboard.Click += new System.EventHandler(this.btnCopyClipboard_Click);
            // 
            // cbxDetailFilter
            // 
            this.cbxDetailFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbxDetailFilter, "cbxDetailFilter");
            this.cbxDetailFilter.Name = "cbxDetailFilter";
            this.cbxDetailFilter.SelectedIndexChanged += new System.EventHandler(this.cbxDetailFilter_SelectedIndexChanged);
            // 
            // lblViewDetails
            // 
            resources.ApplyResources(this.lblViewDetails, "lblViewDetails");
            this.lblViewDetails.Name = "lblViewDetails";
            // 
            // rtbCheckinDetail
            // 
            resources.ApplyResources(this.rtbCheckinDetail, "rtbCheckinDetail");
            this.rtbCheckinDetail.AutoWordSelection = true;
            this.rtbCheckinDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbCheckinDetail.Name = "rtbCheckinDetail";
            this.rtbCheckinDetail.ReadOnly = true;
            // 
            // ViewDetail
            // 
            this.Controls.Add(this.btnCopyClipboard);
            this.Controls.Add(this.cbxDetailFilter);
            this.Controls.Add(this.lblViewDetails);
            this.Controls.Add(this.rtbCheckinDetail);
            this.Name = "ViewDetail";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Eventing Code
		public event EventHandler DetailIndexChanged;

		private void cbxDetailFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no subscriber the text is left as it is, since nothing would refill it.
			if  (null != DetailIndexChanged)
            {
                rtbCheckinDetail.Clear();
                DetailIndexChanged(sender, e);
            }
		}

		/// <summary>
		/// The true argument keeps the copied text on the clipboard after the application exits.
		/// </summary>
		private void btnCopyClipboard_Click(object sender, System.EventArgs e)
		{
            // seems to need each line end cr-lf, not just lf?
            Clipboard.SetDataObject(rtbCheckinDetail.Text.Replace("\n",Environment.NewLine), true);
		}

		/// <summary>
		/// No separator is added, so callers supply their own line breaks.
		/// </summary>
		public void AppendMessageText(string txtMessage)
		{
			// add the message to the end of the message buffer
            rtbCheckinDetail.AppendText(txtMessage);
        }
		#endregion

		#region Properties
		/// <summary>
		/// Returns -1 while nothing is selected, otherwise an index from 0 to 3.
		/// </summary>
		public int DetailSelectedIndex
		{
			get
			{
				return cbxDetailFilter.SelectedIndex;
			}
		}
	    #endregion
	}
}

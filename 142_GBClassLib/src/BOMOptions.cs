/*
 * Windows Forms dialog with three public bill-of-materials option check boxes and OK, Cancel and
 * Apply buttons. OK and Cancel close it through their DialogResult values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GBClassLib
{
	public class BOMOptions : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.Button bomOptionsOK;
		private System.Windows.Forms.Button bomOptionsCancel;
		private System.Windows.Forms.Button bomOptionsApply;
		public CheckBox treatPurchasedAssembliesAsParts;
		public CheckBox promotePurchasedComponents;
		public CheckBox treatInseperableAssembliesAsParts;
		private System.ComponentModel.Container components = null;

		public BOMOptions()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The components container is never filled by InitializeComponent, so it stays null and
		/// the check skips it.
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

		/// <summary>
		/// Layout is suspended until every control is added, so it is computed once.
		/// </summary>
		private void InitializeComponent()
		{
            this.bomOptionsOK = new System.Windows.Forms.Button();
            this.bomOptionsCancel = new System.Windows.Forms.Button();
            this.bomOptionsApply = new System.Windows.Forms.Button();
            this.treatPurchasedAssembliesAsParts = new System.Windows.Forms.CheckBox();
            this.promotePurchasedComponents = new System.Windows.Forms.CheckBox();
            this.treatInseperableAssembliesAsParts = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // bomOptionsOK
            // 
            this.bomOptionsOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bomOptionsOK.Location = new System.Drawing.Point(200, 112);
            this.bomOptionsOK.Name = "bomOptionsOK";
            this.bomOptionsOK.TabIndex = 0;
            this.bomOptionsOK.Text = "OK";
            // 
            // bomOptionsCancel
            // 
            this.bomOptionsCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bomOptionsCancel.Location = new System.Drawing.Point(280, 112);
            this.bomOptionsCancel.Name = "bomOptionsCancel";
            this.bomOptionsCancel.TabIndex = 1;
            this.bomOptionsCancel.Text = "Cancel";
            // 
            // bomOptionsApply
            // 
            this.bomOptionsApply.Location = new System.Drawing.Point(360, 112);
            this.bomOptionsApply.Name = "bomOptionsApply";
            this.bomOptionsApply.TabIndex = 2;
            this.bomOptionsApply.Text = "Apply";
            this.bomOptionsApply.Click += new System.EventHandler(this.bomOptionsApply_Click);
            // 
            // treatPurchasedAssembliesAsParts
            // 
            this.treatPurchasedAssembliesAsParts.Location = new System.Drawing.Point(8, 8);
            this.treatPurchasedAssembliesAsParts.Name = "treatPurchasedAssembliesAsParts";
            this.treatPurchasedAssembliesAsParts.Size = new System.Drawing.Size(232, 16);
            this.treatPurchasedAssembliesAsParts.TabIndex = 9;
            this.treatPurchasedAssembliesAsParts.Text = "Treat &Purchased Assemblies as Parts";
            // 
            // promotePurchasedComponents
            // 
            this.promotePurchasedComponents.Location = new System.Drawing.Point(32, 56);
            this.promotePurchasedComponents.Name = "promotePurchasedComponents";
            this.promotePurchasedComponents.Size = new System.Drawing.Size(348, 28);
            this.promotePurchasedComponents.TabIndex = 8;
            this.promotePurchasedComponents.Text = "Promote purchased components";
            // 
            // treatInseperableAssembliesAsParts
            // 
            this.treatInseperableAssembliesAsParts.Location = new System.Drawing.Point(8, 32);
            this.treatInseperableAssembliesAsParts.Name = "treatInseperableAssembliesAsParts";
            this.treatInseperableAssembliesAsParts.Size = new System.Drawing.Size(316, 24);
            this.treatInseperableAssembliesAsParts.TabIndex = 7;
            this.treatInseperableAssembliesAsParts.Text = "Treat &Insperable Assemblies as Parts";
            // 
            // BOMOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 142);
            this.Controls.Add(this.treatPurchasedAssembliesAsParts);
            this.Controls.Add(this.promotePurchasedComponents);
            this.Controls.Add(this.treatInseperableAssembliesAsParts);
            this.Controls.Add(this.bomOptionsApply);
            this.Controls.Add(this.bomOptionsCancel);
            this.Controls.Add(this.bomOptionsOK);
            this.Name = "BOMOptions";
            this.Text = "Parts Only Options";
            this.ResumeLayout(false);

		}

		private void bomOptionsApply_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}

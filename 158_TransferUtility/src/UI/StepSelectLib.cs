/*
 * Shows the source user's libraries as a checklist and the destination user's libraries as a
 * read-only list, so the user can choose which libraries to transfer through Wizard.TransferCMD.
 * BeforeStepLoad refills both lists only while Wizard.NewLoginNeeded is set, and then clears that
 * flag, so coming back to this step keeps the user's checks. OnNext runs the conflict check, then
 * the unselected-parent warning, and passes the checked names on only if neither step cancelled.
 * Next is enabled when at least one source library is checked and disabled otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace TransferUtility.UI
{
	public class StepSelectLib : BaseStep
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView lstDestLibs;
		private System.Windows.Forms.ListView lstSourceLibs;


		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StepSelectLib));
            this.label2 = new System.Windows.Forms.Label();
            this.lstDestLibs = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lstSourceLibs = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lstDestLibs
            // 
            this.lstDestLibs.BackColor = System.Drawing.SystemColors.Control;
            this.lstDestLibs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lstDestLibs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.lstDestLibs, "lstDestLibs");
            this.lstDestLibs.MultiSelect = false;
            this.lstDestLibs.Name = "lstDestLibs";
            this.lstDestLibs.ShowItemToolTips = true;
            this.lstDestLibs.UseCompatibleStateImageBehavior = false;
            this.lstDestLibs.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // lstSourceLibs
            // 
            this.lstSourceLibs.CheckBoxes = true;
            this.lstSourceLibs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstSourceLibs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.lstSourceLibs, "lstSourceLibs");
            this.lstSourceLibs.Name = "lstSourceLibs";
            this.lstSourceLibs.ShowItemToolTips = true;
            this.lstSourceLibs.UseCompatibleStateImageBehavior = false;
            this.lstSourceLibs.View = System.Windows.Forms.View.Details;
            this.lstSourceLibs.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstSourceLibs_ItemChecked);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // StepSelectLib
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lstSourceLibs);
            this.Controls.Add(this.lstDestLibs);
            this.Controls.Add(this.label2);
            this.Name = "StepSelectLib";
            this.NextStep = "Step4";
            this.PreviousStep = "Step2";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.StepSelectLib_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		public StepSelectLib()
            : base()
		{
			InitializeComponent();
		}
		private void StepSelectLib_Load(object sender, System.EventArgs e)
		{

		} 

		/// <summary>
		/// Next is disabled before the lists are refilled, so the user cannot move on halfway
		/// through a reload; any exception that HandleKnownException does not accept is thrown
		/// again.
		/// </summary>
		public override void BeforeStepLoad(StepEventArgs e)
		{
			base.BeforeStepLoad (e);
            Wizard.SetupHelpID("CC_LibraryTransferGuide_SelectLib_Page");

            try
            {
                if (Wizard.NewLoginNeeded == true)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Wizard.btnNext.Enabled = false;
                    this.lstSourceLibs.Items.Clear();
                    this.lstDestLibs.Items.Clear();

                    this.DisplayDestLibs();
                    this.DisplaySourceLibs();

                    // The flag is cleared only after both lists have loaded, so a failed load
                    // leaves it set and the next visit tries again.
                    Wizard.NewLoginNeeded = false;
                }

            }
            catch (Exception ex)
            {
                if (!HandleKnownException(ex))
                    throw ex;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Next is set again after every load because items start checked by default or keep
            // their checks from an earlier visit.
            if (this.lstSourceLibs.CheckedItems.Count > 0)
                Wizard.btnNext.Enabled = true;
            else
                Wizard.btnNext.Enabled = false;


        }

        /// <summary>
        /// Splits the step vertically. The source list takes half the height minus 30, the label
        /// sits 15 below it, and the destination list starts 3 below the label and ends 35 above
        /// the step's bottom. For example, a height of 400 makes the source list 170 tall.
        /// </summary>
        protected override void AlignControls()
        {
            base.AlignControls();

            int wdth = Right - 30;

            this.lstSourceLibs.Width = (wdth - this.lstSourceLibs.Left);
            this.lstSourceLibs.Height = (this.Height / 2) - 30;

            label2.Top = this.lstSourceLibs.Bottom + 15;

            this.lstDestLibs.Top = label2.Bottom + 3;
            this.lstDestLibs.Width = this.lstSourceLibs.Width;
            this.lstDestLibs.Height = (this.Bottom - 35) - this.lstDestLibs.Top;
        }

        /// <summary>
        /// Each item shows the display name, and its Name and tooltip hold the library name, so
        /// items are identified by library name.
        /// </summary>
        private void DisplayDestLibs()
        {
            ProxyContent.Content.LibraryInfo libInfo;

            Dictionary<string, ProxyContent.Content.LibraryInfo> libs = Wizard.TransferCMD.GetDestUserLibsInfo();

            foreach (string LibKey in libs.Keys)
            {
                libInfo = libs[LibKey];
                ListViewItem aItem = new ListViewItem(libInfo.DisplayName);
                aItem.Name = libInfo.LibraryName;
                aItem.ToolTipText = libInfo.LibraryName;
                this.lstDestLibs.Items.Add(aItem);
            }

            // Sorting is set after filling, so the items are ordered ascending by their displayed
            // text.
            this.lstDestLibs.Sorting = System.Windows.Forms.SortOrder.Ascending ;
        }

        private void DisplaySourceLibs()
        {
            ProxyContent.Content.LibraryInfo libInfo;
            Dictionary<string, ProxyContent.Content.LibraryInfo> libs = Wizard.TransferCMD.GetSourceUserLibsInfo();


            // When no source libraries come back, the list stays empty and BeforeStepLoad leaves
            // Next disabled.
            if (libs == null)
                return;

            // Gathers the library ids under their dictionary keys so GetConflictLibraries can
            // check names and ids in a single call.
            Dictionary<string, Guid> libIds = new Dictionary<string,Guid>();

            foreach (string LibKey in libs.Keys)
            {
                libIds[LibKey] = libs[LibKey].LibraryId;
            }

            StringCollection nameConflictLibNames;
            StringCollection guidConflictLibNames;
            Wizard.TransferCMD.GetConflictLibraries(libIds, out nameConflictLibNames, out guidConflictLibNames);

            foreach (string LibKey in libs.Keys)
            {
                libInfo = libs[LibKey];

                // Unmigrated legacy libraries are left out of the list altogether, so they can
                // never be selected.
                if (Wizard.TransferCMD.IsUnmigratedLegacyLibrary(libInfo.LibraryName) == true)
                {
                    continue;
                }

                ListViewItem aItem = new ListViewItem(libInfo.DisplayName);
                aItem.Name = libInfo.LibraryName;
                aItem.ToolTipText = libInfo.LibraryName;
                // An item starts checked only if its lowercased key is in neither conflict list. A
                // key "Docs" starts unchecked when "docs" appears in either list.
                aItem.Checked = !guidConflictLibNames.Contains(LibKey.ToLower()) && !nameConflictLibNames.Contains(LibKey.ToLower());
                this.lstSourceLibs.Items.Add(aItem);
            }

            this.lstSourceLibs.Sorting = System.Windows.Forms.SortOrder.Ascending;
        }

        /// <summary>
        /// Maps each checked item's library name to its display text, and cancels the move when
        /// ReportNameGuidConflict returns true for the destination.
        /// </summary>
        private void ValidateSelectedLib(StepEventArgs sea)
        {
            Dictionary<string, string> libNames = new Dictionary<string,string>();

            foreach (ListViewItem item in this.lstSourceLibs.CheckedItems)
            {
                libNames[item.Name] = item.Text;
            }

            StringCollection conflictLibNames;
            if (Wizard.TransferCMD.ReportNameGuidConflict(libNames, Wizard.TransferToDC, out conflictLibNames) == true)
            {
                sea.Cancel = true;
                return;
            }
        }

        private void ReportUnselectedParents(StepEventArgs sea)
        {
            string msg = Wizard.TransferCMD.ReportUnselectedParents(GetSelectedLibNames());

            // A null or empty message means there is nothing to warn about. Otherwise No is the
            // default button, and choosing it keeps the user on this step.
            if (msg != null && msg.Length > 0)
            {
                if (MessageBox.Show(msg, Wizard.ResourceManager.GetString("TU.TransferTitle"), 
                                     MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                                    == DialogResult.No)
                    sea.Cancel = true;
            }
        }

        public override void OnNext(StepEventArgs sea)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The order matters: the parent warning is shown only when no conflict was found,
                // and names are passed on only if both checks let the step go ahead.
                ValidateSelectedLib(sea);

                if (sea.Cancel == false)
                    ReportUnselectedParents(sea);

                if (sea.Cancel == false)
                {
                    Wizard.TransferCMD.PassSelectedLibNames(GetSelectedLibNames());
                }

            }
            catch (Exception ex)
            {
                if (!HandleKnownException(ex))
                    throw ex;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Collects item.Name, which is the library name and not the displayed text.
        /// </summary>
        private StringCollection GetSelectedLibNames()
        {
            StringCollection selectedLibNames = new StringCollection();
            foreach (ListViewItem item in this.lstSourceLibs.CheckedItems)
            {
                selectedLibNames.Add(item.Name);
            }

            return selectedLibNames;
        }

        /// <summary>
        /// Runs on each check change and enables Next only while something is still checked.
        /// </summary>
        private void lstSourceLibs_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            if (this.lstSourceLibs.CheckedItems.Count > 0)
                Wizard.btnNext.Enabled = true;
            else
                Wizard.btnNext.Enabled = false;
        }
	}
}

/*
 * Starts one of two transfer flows with the location and version held by InvAppWrapper. On a first
 * run it migrates local libraries: check the local server, sign in to it anonymously as source and
 * to DCLocation as destination, fetch the destination's user libraries, ask for confirmation, then
 * show the migration form and its result form. Otherwise it opens the wizard with the caller's
 * security context. One shared instance is exposed through Instance, which callers may replace.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Security.Principal;

using Connectivity.Library.Common.Resources;
using Connectivity.Library.Common.ContentCenter.Objects;

namespace TransferUtility
{
	public class TransferStarter
	{
		private const string LOCALHOST				= "localhost";
		/// <summary>
		/// Log file name format with one placeholder, handed to the migration's TransferCommand.
		/// </summary>
		private const string MIG_LOG_FILE_NAME		= "Transfer Legacy User Libraries {0}.log";

		private static TransferStarter m_instance	= new TransferStarter();
		private UI.MigrationForm m_frmMigration		= null;
		private ResourceManagerUtil m_res			= new ResourceManagerUtil();

		public static TransferStarter Instance
		{
			get	{ return m_instance; }
			set { m_instance = value; }
		}

		public DialogResult RunTransferCommand(bool bfirstTime, CCServerProxies.Security.SecurityContext ctx)
		{
			if (bfirstTime)
				return	RunMigration(Connectivity.Library.Common.ContentCenter.Objects.InvAppWrapper.DCLocation,
						Connectivity.Library.Common.ContentCenter.Objects.InvAppWrapper.InventorVersion);
			else
				return RunTU(ctx,
						Connectivity.Library.Common.ContentCenter.Objects.InvAppWrapper.DCLocation,
						Connectivity.Library.Common.ContentCenter.Objects.InvAppWrapper.InventorVersion);
		}

		#region TransferUtility

		private DialogResult RunTU(CCServerProxies.Security.SecurityContext ctx, string dcLocation, string inventorVersion)
		{
			UI.WizardFrame wf = new UI.WizardFrame(ctx, dcLocation, inventorVersion);
			wf.ShowDialog();

			return wf.DialogResult;
		}

		#endregion

		#region Migration

		private DialogResult RunMigration(string dcLocation, string inventorVersion)
		{
			TransferCommand cmd = new TransferCommand(inventorVersion, MIG_LOG_FILE_NAME);
			ICollection<ProxyContent.Content.LibraryInfo> libs = null;

			// Each early return and any exception report DialogResult.None, and the finally
			// disposes the command on every one of these paths.
			try
			{
				if (!cmd.HasMigratableRCServer(LOCALHOST))
					return DialogResult.None;

				cmd.SignInRCAnonymous(TransferCommand.Target.eSource,  LOCALHOST);
				cmd.SignInDC(TransferCommand.Target.eDestination, dcLocation);
				// Stops without prompting when no valid destination user libraries come back.
				if (!cmd.GetValidDestUserLibs(out libs))
					return DialogResult.None;

				MessageBoxForm frm = new MessageBoxForm(m_res.GetString("TU.MigrationConfirm"),
														m_res.GetString("TU.MigrationTitle"),
														MessageButtons.YesNo,
														MessageIcon.Question,
														"CC_DCMigrationConfirm_Dialog.htm");
				if (frm.ShowDialog() != DialogResult.Yes)
					return DialogResult.None;

				// The form is built on each call, with this call's command and libraries.
				m_frmMigration = new UI.MigrationForm(cmd, dcLocation, libs);

				m_frmMigration.ShowDialog();

				// The result form opens once the migration form closes, whatever it closed with,
				// and reads that form's resource manager and result.
				UI.MigrationResultForm resultForm = new UI.MigrationResultForm(m_frmMigration.ResourceManager, m_frmMigration.MigrationResult);
				resultForm.ShowDialog();

				return m_frmMigration.DialogResult;
			}
			catch
			{
				return DialogResult.None;
			}
			finally
			{
				cmd.Dispose();
			}
		}

		#endregion
	}
}

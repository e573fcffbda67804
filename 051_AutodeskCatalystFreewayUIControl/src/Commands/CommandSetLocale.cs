/*
 * Switches the application's locale when a ribbon menu item is executed. The item's Tag holds the
 * locale group, LanguageSetting.UpdateLocale applies it, and a message box reports success or
 * error.
 */
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Localization;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Properties;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Commands
{
	internal class CommandSetLocale : Command
	{
		public CommandSetLocale(Application application)
			: base(application)
		{
		}
		~CommandSetLocale()
		{
		}

		#region Properties

		public override string UniqueIdentifier => Names.Commands.CommandSetLocale;

		#endregion

		protected override void OnExecute()
		{
			// Only a ribbon menu item carries the locale group; any other execute context ends the
			// command silently, with no message.
			var menuItem = ExecuteContext as RibbonControlMenuItem;
			if (menuItem == null)
				return;

			string newLocaleGroup = menuItem.Tag as string;
			// A null or empty tag returns with no message, while a false result or an exception
			// from UpdateLocale falls through to the error box below.
			try
			{
				if (string.IsNullOrEmpty(newLocaleGroup))
					return;
				if (LanguageSetting.UpdateLocale(newLocaleGroup))
				{
					MessageBox.Show(string.Format(CommonRes.STR_Set_Locale_Success, newLocaleGroup), CommonRes.STR_Set_Locale_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			catch
			{
			}
			MessageBox.Show(string.Format(CommonRes.STR_Set_Locale_Error, newLocaleGroup), CommonRes.STR_Set_Locale_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}

using System.Windows.Forms;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Commands
{
	internal class CommandWLFusCommunityHelp : Command
	{
		public CommandWLFusCommunityHelp(Application application)
			: base(application)
		{
		}
		~CommandWLFusCommunityHelp()
		{
		}

		#region Properties

		public override string UniqueIdentifier => Names.Commands.CommandWLFusCommunityHelp;

		#endregion

		protected override void OnExecute()
		{
			// Opens the application's help, which the application names when it builds its help menu.
			Help.ShowHelp(null, Application.HelpNamespace);
		}
	}
}

/*
 * Has its own identifier, but executes like the labs command by handing a fixed web address to
 * Help.ShowHelp with no parent control. Nothing is checked or returned.
 */
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Commands
{
	internal class CommandWLInvFus : Command
	{
		public CommandWLInvFus(Application application)
			: base(application)
		{
		}
		~CommandWLInvFus()
		{
		}

		#region Properties

		public override string UniqueIdentifier => Names.Commands.CommandWLInvFus;

		#endregion

		protected override void OnExecute()
		{
			Help.ShowHelp(null, " http://labs.example/technologies/fusion/");
		}
	}
}

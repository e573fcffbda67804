/*
 * Command that, when executed, has Windows Forms Help open a fixed web address with no parent
 * control. It keeps no state and only supplies its identifier from Names.Commands.
 */
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Commands
{
	internal class CommandWLFusOnLabs : Command
	{
		public CommandWLFusOnLabs(Application application)
			: base(application)
		{
		}
		~CommandWLFusOnLabs()
		{
		}

		#region Properties

		public override string UniqueIdentifier => Names.Commands.CommandWLFusOnLabs;

		#endregion

		protected override void OnExecute()
		{
			Help.ShowHelp(null, "http://labs.example/technologies/fusion/");
		}
	}
}

using System;
using Inventor;

namespace AutoCustomize
{
	public partial class EditCommand
	{
		/// <summary>
		/// Defines the command's button in the host and connects its OnExecute to OnButtonExecute.
		/// The internal name must be unique among the host's commands.
		/// </summary>
		private ButtonDefinition CreateButtonDefinition(Inventor.Application oInventorApp, string strDisplayName, string strInternalName, CommandTypesEnum eClassification, string strClientId, string strDescription, string strTooltip, ButtonDisplayEnum eButtonDisplay)
		{
			oButtonDefinition = oInventorApp.CommandManager.ControlDefinitions.AddButtonDefinition(strDisplayName, strInternalName, eClassification, strClientId, strDescription, strTooltip, null, null, eButtonDisplay);
			oButtonHandler = new ButtonDefinitionSink_OnExecuteEventHandler(OnButtonExecute);
			oButtonDefinition.OnExecute += oButtonHandler;
			return oButtonDefinition;
		}
	}
}

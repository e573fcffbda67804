using System.Drawing;
using Inventor;

namespace AutoCustomize
{
	public partial class UserCommand
	{
		/// <summary>
		/// Defines the macro's button in the host, its icons handed over as pictures, and connects
		/// its OnExecute to OnButtonExecute, which runs the macro.
		/// </summary>
		private ButtonDefinition CreateButtonDefinition(Inventor.Application oInventorApp, string strDisplayName, string strInternalName, CommandTypesEnum eClassification, string strClientId, string strDescription, string strTooltip, Image oSmallImage, Image oLargeImage, ButtonDisplayEnum eButtonDisplay)
		{
			ButtonDefinition oDefinition = oInventorApp.CommandManager.ControlDefinitions.AddButtonDefinition(strDisplayName, strInternalName, eClassification, strClientId, strDescription, strTooltip, ImageToPictureConverter.Convert(oSmallImage), ImageToPictureConverter.Convert(oLargeImage), eButtonDisplay);
			oButtonHandler = new ButtonDefinitionSink_OnExecuteEventHandler(OnButtonExecute);
			oDefinition.OnExecute += oButtonHandler;
			return oDefinition;
		}
	}
}

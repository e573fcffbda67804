/*
 * Creates the add-in's own button, which opens the project management dialog, and places it first
 * in the macro submenu of the main frame's tools menu. MakeCommand builds the button definition
 * and inserts it, and pressing the button shows the dialog modally over Inventor's main window.
 */
using System;
using System.Windows.Forms;
using Inventor;

namespace AutoCustomize
{
	public partial class EditCommand
	{
		/// <summary>
		/// Set by CreateButtonDefinition: the definition and handler that Detach disconnects.
		/// </summary>
		private ButtonDefinition oButtonDefinition;
		private ButtonDefinitionSink_OnExecuteEventHandler oButtonHandler;

		public string m_strName;
		public string m_strDisplayName;
		public string m_strBriefDescription;
		public string m_strTooltip;
		public AddInServer m_AddInServer;

		private ButtonDefinition m_oCommandButtonDef;

		public EditCommand(AddInServer parent) 
		{
			string Name = NamingConvention.GetEditCommandName();
			m_strName = Name;
			m_strDisplayName = Name;
			m_strBriefDescription = Name;
			m_strTooltip = Name;
			m_AddInServer = parent;
		}
		
		public void MakeCommand(Inventor.Application oInventorApp) 
		{
			// The plain command name is used as the internal name, whereas user commands use a
			// hash of their macro name.
			m_oCommandButtonDef = this.CreateButtonDefinition(oInventorApp, m_strDisplayName, m_strName, CommandTypesEnum.kFilePropertyEditCmdType, NamingConvention.AddinIdentifier(), m_strBriefDescription, m_strTooltip, ButtonDisplayEnum.kDisplayTextInLearningMode);
			this.AddToToolbar(oInventorApp);
		}

		public void AddToToolbar (Inventor.Application oInventorApp) 
		{
			// Walks from the main frame environment to its default menu bar, then to the tools
			// menu control and its macro submenu.
			Inventor.Environment oEnvironment = (Inventor.Environment)oInventorApp.UserInterfaceManager.Environments["FWxMainFrameEnvironment"];
			CommandBarControl oAppControl = (CommandBarControl)oEnvironment.DefaultMenuBar.Controls["AppToolsMenu"];
			CommandBarControl oMacrosControl = (CommandBarControl)oAppControl.CommandBar.Controls["AppMacroMenu"];
			CommandBarControl oAddedControl = (CommandBarControl)oMacrosControl.CommandBar.Controls.AddButton(m_oCommandButtonDef, 0);
			// Starts a new group so the button is set apart from the entries that follow it.
			oAddedControl.GroupBegins = true;
		}
		
		public void Detach() 
		{
			oButtonDefinition.OnExecute -= oButtonHandler;
		}
		
		private void OnButtonExecute(NameValueMap Context) 
		{
			ProjectsDlg oDialog = new ProjectsDlg(m_AddInServer.GetManager());
			// Wraps Inventor's main window handle so the dialog is owned by that window. An
			// exception while showing the dialog is reported in a message box instead of
			// propagating.
			InventorMainFrame mainFrameHWND=new InventorMainFrame(m_AddInServer.GetManager().GetApplication().MainFrameHWND);
			try {
				oDialog.ShowDialog((IWin32Window)mainFrameHWND);
			} catch (Exception) {
				MessageBox.Show("Failed to run AutoCustomize configuration command.");
			}
		}
	}
}

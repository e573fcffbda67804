/*
 * Groups the parameterless macros of one VBA module and ties them to one Inventor toolbar. Parse
 * turns each argument-free member into a UserCommand. CreateToolbar finds or creates the command
 * bar for the module's environment, registers a newly created bar with that environment's panel
 * bar, and then builds and adds each button. LegacyCommands handles modules outside the naming
 * convention, giving each module its own floating bar, and per-command settings are matched to the
 * XML by macro name.
 */
using System;
using System.Collections;
using System.Xml;
using Inventor;

namespace AutoCustomize 
{
	public class UserCommands 
	{
		private ArrayList m_vecCommands;
		public string m_strName;
		public string m_strEnvironment;
		public UserCommandsProject m_UserCommandsProject;

		public UserCommands(UserCommandsProject parent, string strName, string strEnvironment) 
		{
			m_strName = strName;
			m_strEnvironment = strEnvironment;
			m_vecCommands = new ArrayList();
			m_UserCommandsProject = parent;
		}
		/// <summary>
		/// The application argument is not used; the command is only appended to the list.
		/// </summary>
		public void AddCommand(Inventor.Application oApp, UserCommand aCmd) 
		{
			m_vecCommands.Add(aCmd);
		}
		public ArrayList GetCommands() 
		{
			return m_vecCommands;
		}
		public override string ToString()
		{
			return this.m_strEnvironment;
		}

		public string ToolbarClientID() 
		{
			return NamingConvention.ToolbarClientIDPrefix() + m_strEnvironment;
		}
		public virtual void CreateToolbar(Inventor.Application oApp)
		{
			UserInterfaceManager oUIMgr = (UserInterfaceManager)oApp.UserInterfaceManager;
			string strClientID = ToolbarClientID();
			// The internal name is the hash of AutoCustomize: plus the environment. Modules from
			// different projects that map to the same environment therefore share one toolbar.
			UniqueName oId = new UniqueName(strClientID);
			string strInternalName = oId.UniqueID();

			// Verify if the command bar is already in the list
			bool bCommandBarIsAlreadyInList = false;
			CommandBar oCustomCommandBar = null;
			foreach(CommandBar oCommandBar in oUIMgr.CommandBars)
			{
				if(oCommandBar.InternalName == strInternalName)
				{
					bCommandBarIsAlreadyInList = true;
					oCustomCommandBar = oCommandBar;
					break;
				}
			}

			if(!bCommandBarIsAlreadyInList)
			{
			    
				// A new bar is registered only with the environment whose internal name matches.
				// If none matches, the bar is created but not attached to any panel bar.
				oCustomCommandBar = (CommandBar)oUIMgr.CommandBars.Add(NamingConvention.ToolbarName(m_strName), strInternalName, CommandBarTypeEnum.kCustomCommandBarType, NamingConvention.AddinIdentifier());
				foreach(Inventor.Environment env in oUIMgr.Environments)
				{
					if(env.InternalName == this.m_strEnvironment)
					{
						env.PanelBar.CommandBarList.Add(oCustomCommandBar);	
						break;
					}
				}
			}
			// Adds the toolbar to the correspondent environment
			AddToToolbar(oCustomCommandBar);

		}

		public void AddToToolbar(CommandBar oCustomCommandBar) 
		{
			
			bool bFirst = true;
			// Button definitions are created here, each time a toolbar is built.
			foreach(UserCommand aCmd in m_vecCommands) 
			{
			    //it really is the pointer to the standard inventor aplication
				aCmd.MakeCommand(m_UserCommandsProject.m_AutoCustomizeMgr.GetApplication());
				aCmd.AddToToolbar(oCustomCommandBar, bFirst);
				bFirst = false;
			}
		}

		public void DetachCommands() 
		{
			foreach(UserCommand aCmd in m_vecCommands) 
			{
				aCmd.Detach();
			}
		}

		public bool Parse(Inventor.Application oApp, InventorVBAComponent aComponent) 
		{
			foreach(InventorVBAMember aMember in aComponent.InventorVBAMembers) 
			{
				// Verify if it is a non-parameter method
				if(aMember.Arguments.Count == 0) 
				{
					// Create a command
					UserCommand aCmd = new UserCommand(this, aMember.Name);
					aCmd.m_bSelectionBased = false;
					this.AddCommand(oApp, aCmd);
				}
			}
			
			// Counts all commands held, not only those added by this call.
			return m_vecCommands.Count != 0;
		}

		public bool IsActive() 
		{
			return false;
		}

		public void LoadConfiguration(XmlElement aCommandSetElement) 
		{
			XmlElement aCommandElement;
			foreach(UserCommand aCmd in m_vecCommands) 
			{
				// The XPath selects the Command element whose MacroName attribute equals the
				// command name. Commands without a match keep their current settings.
				aCommandElement = (XmlElement)aCommandSetElement.SelectSingleNode("Command[@MacroName = '" + aCmd.m_strName + "']");
				if(aCommandElement != null) 
				{
					// Load the command configuration
					aCmd.LoadConfiguration(aCommandElement);
				}
			}
		}
		public void SaveConfiguration(XmlTextWriter aCfgWriter) 
		{
			foreach(UserCommand aCmd in m_vecCommands) 
			{
				aCfgWriter.WriteStartElement("Command");
				aCfgWriter.WriteAttributeString("MacroName", aCmd.m_strName);
				aCmd.SaveConfiguration(aCfgWriter);
				aCfgWriter.WriteEndElement();
			}
		}
	}
	public class LegacyCommands : UserCommands
	{
		/// <summary>
		/// The environment is the fixed text Floating, which also becomes part of the client ID.
		/// </summary>
		public LegacyCommands(UserCommandsProject parent, string strName) : base(parent, strName, "Floating") 
		{
		}
		public override void CreateToolbar(Inventor.Application oApp)
		{
			UserInterfaceManager oUIMgr = (UserInterfaceManager)oApp.UserInterfaceManager;
			string strClientID = ToolbarClientID();
			// Adding the project and module names gives each legacy module its own bar, unlike the
			// shared per-environment bars of the base class.
			UniqueName oId = new UniqueName(strClientID + m_UserCommandsProject.m_strProjectName + m_strName);
			string strInternalName = oId.UniqueID();

			// Verify if the command bar is already in the list
			bool bCommandBarIsAlreadyInList = false;
			CommandBar oCustomCommandBar = null;
			foreach(CommandBar oCommandBar in oUIMgr.CommandBars) 
			{
				if(oCommandBar.InternalName == strInternalName) 
				{
					bCommandBarIsAlreadyInList = true;
					oCustomCommandBar = oCommandBar;
					break;
				}
			}
			
			if(!bCommandBarIsAlreadyInList) 
			{
				// Create the command bar (floating)	
				oCustomCommandBar = (CommandBar)oUIMgr.CommandBars.Add(NamingConvention.FloatingToolbarName(m_UserCommandsProject.m_strProjectName, m_strName), strInternalName, CommandBarTypeEnum.kCustomCommandBarType, strClientID);
			}
			
			this.AddToToolbar(oCustomCommandBar);
			oCustomCommandBar.Visible = true;
		}		
	}
}

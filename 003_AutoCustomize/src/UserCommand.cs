/*
 * Represents one parameterless VBA macro as an Inventor button. MakeCommand builds the button
 * definition under an internal name hashed from the project, module and macro names, using the
 * configured text and icon. AddToToolbar places the button on a command bar, and Update rebuilds
 * the definition after its settings change. Pressing the button asks the owning project to run the
 * macro, and LoadConfiguration and SaveConfiguration read and write the per-command XML settings.
 */
using System.Drawing;
using System.IO;
using System.Xml;
using Inventor;

namespace AutoCustomize 
{
	public partial class UserCommand 
	{
		/// <summary>
		/// This handler is disconnected from the button definition by Detach.
		/// </summary>
		private ButtonDefinitionSink_OnExecuteEventHandler oButtonHandler;

		public string m_strName;
		public string m_strDisplayName;
		public string m_strBriefDescription;
		public string m_strTooltip;
		public string m_strDescription;
		public string m_strIconFile;
		public bool m_bSelectionBased;
		public bool m_bActive;

		public UserCommands m_UserCommands;

		private ButtonDefinition m_oCommandButtonDef;

		public UserCommand(UserCommands parent ,string strName) 
		{
			m_strName						= strName;
			m_strDisplayName				= strName;
			m_strBriefDescription			= strName;
			m_strTooltip					= strName;
			m_UserCommands					= parent;
			// Icon file names are resolved relative to the Images folder under Macros.
			m_strIconFile					= NamingConvention.GetDefaultIconFileName();
		}
		public override string ToString()
		{
			return m_strName;
		}

		public string MacroName()
		{
			// For example, project AutoCustomize, module Commands_Part and macro Drill give
			// AutoCustomize.Commands_Part.Drill, which is the text hashed into the internal name.
			return m_UserCommands.m_UserCommandsProject.m_strProjectName + "." + m_UserCommands.m_strName + "." + m_strName;
		}
		public void MakeCommand(Inventor.Application oInventorApp) 
		{
			UniqueName oID = new UniqueName(MacroName());
			// Both image getters load the icon from disk. A missing or unreadable file makes the
			// Bitmap constructor throw, so no definition is created.
			m_oCommandButtonDef = this.CreateButtonDefinition(oInventorApp, m_strDisplayName, oID.UniqueID(), CommandTypesEnum.kShapeEditCmdType, NamingConvention.AddinIdentifier(), m_strBriefDescription, m_strTooltip, GetSmallImage(), GetLargeImage(), ButtonDisplayEnum.kDisplayTextInLearningMode);
		}

		public void Update() 
		{
			Inventor.Application oInventorApp = m_oCommandButtonDef.Application;	    
			// Deleting first frees the internal name, so the new definition can reuse it with the
			// current text and icon.
			m_oCommandButtonDef.Delete();	    
			MakeCommand(oInventorApp);
		}

		public void AddToToolbar(CommandBar oCustomCommandBar, bool bFirst)
		{
			int index = 0;
			try
			{
				UniqueName oId = new UniqueName(MacroName());
				// To verify if the command is already in the toolbar ?!!!!
				CommandBarControl aControl = oCustomCommandBar.Controls[oId.UniqueID()];
			}
			catch
			{
				CommandBarControl oAddedControl = (CommandBarControl)oCustomCommandBar.Controls.AddButton(m_oCommandButtonDef, index);
				if(bFirst)
				{
					// Only the first command of a module starts a group on the bar.
					oAddedControl.GroupBegins = true;
				}
			}
		}
		
		public void Detach() 
		{
			m_oCommandButtonDef.OnExecute -= oButtonHandler;
			m_oCommandButtonDef.Delete();
			// Afterwards the field is null, so Update or a second Detach needs a fresh MakeCommand
			// first.
			System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oCommandButtonDef);
			m_oCommandButtonDef = null;

		}
		
		private void OnButtonExecute(NameValueMap Context) 
		{
			m_UserCommands.m_UserCommandsProject.RunMacro(this);
		}

// Keep the default icon file atribute updated

		public string GetIconFile()
		{
			return GetIconFile(m_strIconFile);
		}	
		public bool SetIconFile(string strIconFile)
		{
			// The setting changes only if the file exists in the Images folder. Otherwise the old
			// icon is kept and false is returned.
			if(System.IO.File.Exists(GetIconFile(strIconFile)))
			{
				m_strIconFile = strIconFile;
				return true;
			}
			return false;
		}
		public string GetIconFile(string strFile)
		{
			// Assume that the directory already exists (is created on the NamingConvention)
			string strDefaultDir = NamingConvention.GetIconsFolder();
			// Path.Combine returns strFile unchanged when it is an absolute path.
			string sstr = System.IO.Path.Combine(strDefaultDir,strFile);
			return sstr;
		}

				
// Icons handling
		
		public Image GetSmallImage()
		{
			Image oRet = new Bitmap(this.GetIconFile(m_strIconFile));
			return oRet;
		}
		
		public Image GetLargeImage()
		{
			Image oRet = new Bitmap(this.GetIconFile(m_strIconFile));
			return oRet;
		}

		public void LoadConfiguration(XmlElement aMacroElement) 
		{
			XmlElement aXmlElement;
			aXmlElement = (XmlElement)aMacroElement.SelectSingleNode("DisplayName");
			if(aXmlElement != null) 
			{
				// Only elements present in the XML override values, and missing ones keep the
				// constructor defaults.
				m_strDisplayName = aXmlElement.InnerText;
			}
			aXmlElement = (XmlElement)aMacroElement.SelectSingleNode("BriefDescription");
			if(aXmlElement != null) 
			{
				m_strBriefDescription = aXmlElement.InnerText;
			}
			aXmlElement = (XmlElement)aMacroElement.SelectSingleNode("Tooltip");
			if(aXmlElement != null) 
			{
				m_strTooltip = aXmlElement.InnerText;
			}
			aXmlElement = (XmlElement)aMacroElement.SelectSingleNode("Description");
			if(aXmlElement != null) 
			{
				m_strDescription = aXmlElement.InnerText;
			}
			aXmlElement = (XmlElement)aMacroElement.SelectSingleNode("IconFile");
			if(aXmlElement != null) 
			{
				m_strIconFile = aXmlElement.InnerText;
			}
		}
		public void SaveConfiguration(XmlTextWriter aCfgWriter) 
		{
			aCfgWriter.WriteElementString("DisplayName", m_strDisplayName);
			aCfgWriter.WriteElementString("BriefDescription", m_strBriefDescription);
			aCfgWriter.WriteElementString("Tooltip", m_strTooltip);
			aCfgWriter.WriteElementString("Description", m_strDescription);
			aCfgWriter.WriteElementString("IconFile", m_strIconFile);
		}
	}
}

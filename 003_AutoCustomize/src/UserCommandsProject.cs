/*
 * Wraps one VBA project file in the Macros folder together with the commands found in it. Open
 * binds to a loaded VBA project with the same name or opens the .ivb, and Parse, which needs Open
 * first, groups the macros by module. LoadProjectConfiguration and SaveProjectConfiguration keep
 * per-project settings in an .xml file beside the .ivb, and CreateToolbars builds the bars.
 * RunMacro runs a command's macro through the bound project, and DetachCommands releases the
 * project and all button definitions.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Inventor;
using System.Windows.Forms;

namespace AutoCustomize 
{
	public class UserCommandsProject 
	{
		public string m_strName;
		/// <summary>
		/// A base name without folder or extension; GetFileName and GetConfigurationFileName derive
		/// MyMacros.ivb and MyMacros.xml from it inside the Macros folder.
		/// </summary>
		public string m_strFileName;
		public string m_strFullFileName;
		public string m_strProjectName;
		public string m_strProjectDescription;
		public string m_strReleaseDate;
		public string m_strAuthorName;
		public string m_strAuthorWebsite;
		/// <summary>
		/// Null until Parse runs. Both configuration methods iterate this list.
		/// </summary>
		private ArrayList m_vecModules;
		/// <summary>
		/// Null until Open succeeds and again after DetachCommands. While it is null,
		/// CreateToolbars and AddToToolbar do nothing and CommandCount returns zero.
		/// </summary>
		private InventorVBAProject m_Project;
		public AutoCustomizeMgr m_AutoCustomizeMgr;

		public UserCommandsProject(AutoCustomizeMgr parent, string strProjectName, string strFileName) 
		{
			m_strName				= strProjectName;
			m_strProjectName		= strProjectName;
			m_strFileName			= strFileName;
			m_strProjectDescription	= m_strName;
			// These are defaults for the descriptive fields, and LoadConfiguration overwrites any
			// of them that the project XML contains.
			m_strReleaseDate		= System.DateTime.Now.Date.ToShortDateString();
			m_strAuthorName			= strProjectName;
			m_strProjectDescription	= strProjectName;
			m_strAuthorWebsite		= @"www.autodesk.com/Inventor";
			m_AutoCustomizeMgr      = parent;
		}
		public ArrayList GetModules() 
		{
			return m_vecModules;
		}
		public void SaveConfiguration(XmlTextWriter aCfgWriter) 
		{
			aCfgWriter.WriteElementString("Name", m_strName);
			aCfgWriter.WriteElementString("FileName", GetFileName());
			aCfgWriter.WriteElementString("Description", m_strProjectDescription);
			aCfgWriter.WriteElementString("ReleaseDate", m_strReleaseDate);
			aCfgWriter.WriteElementString("AuthorName", m_strAuthorName);
			aCfgWriter.WriteElementString("AuthorWebsite", m_strAuthorWebsite);
		}
		public void LoadConfiguration(XmlElement aProjectElement) 
		{
			XmlElement aXmlElement;
			aXmlElement = (XmlElement)aProjectElement.SelectSingleNode("Name");
			if(aXmlElement != null) 
			{
				m_strName = aXmlElement.InnerText;
			}
			aXmlElement = (XmlElement)aProjectElement.SelectSingleNode("Description");
			if(aXmlElement != null) 
			{
				m_strProjectDescription = aXmlElement.InnerText;
			}
			aXmlElement = (XmlElement)aProjectElement.SelectSingleNode("ReleaseDate");
			if(aXmlElement != null) 
			{
				m_strReleaseDate = aXmlElement.InnerText;		
			}	
			aXmlElement = (XmlElement)aProjectElement.SelectSingleNode("AuthorName");
			if(aXmlElement != null) 
			{
				m_strAuthorName = aXmlElement.InnerText;
			}
			aXmlElement = (XmlElement)aProjectElement.SelectSingleNode("AuthorWebsite");
			if(aXmlElement != null) 
			{
				m_strAuthorWebsite = aXmlElement.InnerText;
			}
		}

		public void LoadProjectConfiguration() 
		{ 
			// Verify if there is a configuration file
			if(System.IO.File.Exists(GetConfigurationFileName())) 
			{
				// Read the configuration file
				XmlDocument oCfgReader = new XmlDocument();
				oCfgReader.XmlResolver = null;
				try 
				{

					oCfgReader.Load(GetConfigurationFileName());

					// Load the general parameters of the AutoCustomize Configuration
					XmlElement aProjectElement = (XmlElement)oCfgReader.SelectSingleNode("/Project");
					this.LoadConfiguration(aProjectElement);
					
					// Load the particular configurations
					XmlElement aCommandSetsElement = (XmlElement)aProjectElement.SelectSingleNode("CommandSets");
					foreach(UserCommands oUserCommands in m_vecModules) 
					{
						// Each module picks its settings by its environment name.
						XmlElement aCommandSetElement = (XmlElement)aCommandSetsElement.SelectSingleNode("./CommandSet[@Environment = '" + oUserCommands.m_strEnvironment + "']");
						if(aCommandSetElement != null) 
						{
							oUserCommands.LoadConfiguration(aCommandSetElement);
						}
					}
				} 
				catch            
				{ 
					MessageBox.Show("Failed to load the configuration for the project: " + m_strProjectName); 
				}
			}
		}

		public void SaveProjectConfiguration() 
		{ 
			// Writes a Project root with the descriptive fields, then one CommandSet per module
			// carrying its Environment attribute and its Command children, which is the shape
			// LoadProjectConfiguration reads. Parse must have filled the module list first.
			XmlTextWriter oCfgWriter = new XmlTextWriter(GetConfigurationFileName(), null);
			oCfgWriter.Formatting = Formatting.Indented;
			oCfgWriter.WriteStartDocument(true);
			oCfgWriter.WriteStartElement("Project");
			this.SaveConfiguration(oCfgWriter);
			oCfgWriter.WriteStartElement("CommandSets");
			foreach(UserCommands oUserCommands in m_vecModules) 
			{
				oCfgWriter.WriteStartElement("CommandSet");
				oCfgWriter.WriteAttributeString("Environment", oUserCommands.m_strEnvironment);
				oUserCommands.SaveConfiguration(oCfgWriter);
				oCfgWriter.WriteEndElement();
			}
			oCfgWriter.WriteEndElement();
			oCfgWriter.WriteEndElement();
			oCfgWriter.Close();
		}

		/// <summary>
		/// If no loaded project has the name, the .ivb is opened and its project is used, even when
		/// it has been renamed since it was added.
		/// </summary>
		public bool Open(Inventor.Application oApp) 
		{
			m_strFullFileName = GetFileName();
			bool bFound = false;
			foreach(InventorVBAProject aVBAProj in oApp.VBAProjects)
			{
				// Names are compared with culture-sensitive CompareTo. A match returns at once
				// without opening the file.
				if(m_strName.CompareTo(aVBAProj.Name) == 0) 
				{
					m_Project = aVBAProj;
					return true;
				}
			}
			if(!bFound) 
			{
				// Open the project file, if not loaded
				m_Project = oApp.VBAProjects.Open(m_strFullFileName);

				bFound = (m_Project != null);
			}
			return bFound;
		}
		public bool Parse(Inventor.Application oApp) 
		{
			bool aRetVal = false;
			// The list is rebuilt on each call, so parsing again replaces the previous modules.
			m_vecModules = new ArrayList();

			// Naming convention support
			IDictionary EnvironmentDictionary = NamingConvention.ModuleEnvironmentDictionary();			
			foreach(InventorVBAComponent aVBAComponent in m_Project.InventorVBAComponents) 
			{
				// Verify if the module has a UserCommand
				string strModuleName = aVBAComponent.Name;
				// Only modules named exactly as a dictionary key, such as Commands_Part, take
				// part. A module with no parameterless member is dropped.
				if(EnvironmentDictionary.Contains(strModuleName)) 
				{
					// Create the UserCommands
					UserCommands aUserCommands = new UserCommands(this, strModuleName, (string)EnvironmentDictionary[strModuleName]);

					if(aUserCommands.Parse(oApp, aVBAComponent))
					{
						m_vecModules.Add(aUserCommands);
					}
				}
			}

			aRetVal = (m_vecModules.Count != 0);

			// Legacy support for the "Odd" commands
			if(!aRetVal) 
			{
				foreach(InventorVBAComponent aVBAComponent in m_Project.InventorVBAComponents) 
				{
					// Verify if the module has a UserCommand
					string strModuleName = aVBAComponent.Name;			
					VBIDE.VBComponent aVBAVBComponent = (VBIDE.VBComponent)aVBAComponent.VBComponent;
					if(aVBAVBComponent != null) 
					{
						if(aVBAVBComponent.Type == VBIDE.vbext_ComponentType.vbext_ct_StdModule) 
						{
							// Create the UserCommands
							LegacyCommands aUserCommands = new LegacyCommands(this, strModuleName);

							if(aUserCommands.Parse(oApp, aVBAComponent)) 
							{
								m_vecModules.Add(aUserCommands);
							}
						}
					}
				}
			}
			
			return aRetVal;
		}

		public void CreateToolbars(Inventor.Application oApp) 
		{
			if(m_Project == null)
				return;

			foreach(UserCommands aUserCommands in m_vecModules) 
			{
				aUserCommands.CreateToolbar(oApp);
			}
		}

		public void AddToToolbar(CommandBar oCustomCommandBar)
		{
			if(m_Project == null)
				return;

			foreach(UserCommands aUserCommands in m_vecModules) 
			{
				aUserCommands.AddToToolbar(oCustomCommandBar);
			}
		}

		public void DetachCommands()
		{
			if(m_Project == null)
				return;

			// Release the project
			System.Runtime.InteropServices.Marshal.ReleaseComObject(m_Project);
			m_Project = null;
		
			// Guards the case where Open has bound a project but Parse has not yet created the
			// module list.
			if(m_vecModules == null)
				return;

			foreach(UserCommands aUserCommands in m_vecModules) 
			{
				aUserCommands.DetachCommands();
			}
		}

		public override string ToString()
		{
			return m_strName;
		}
		private string GetConfigurationFileName() 
		{
			string SysDir = NamingConvention.GetSystemFolder();
			// For example, the file base name MyMacros gives ...\Inventor\Macros\MyMacros.xml.
			return System.IO.Path.Combine(SysDir, m_strFileName + ".xml");
		}

		public int CommandCount() 
		{
			int iRetVal = 0;
			if(m_Project == null)
				return iRetVal;

			foreach(UserCommands aUserCommands in m_vecModules) 
			{
				iRetVal += aUserCommands.GetCommands().Count;
			}

			return iRetVal;
		}

		public string GetFileName() 
		{
			string SysDir = NamingConvention.GetSystemFolder();
			return System.IO.Path.Combine(SysDir, m_strFileName + ".ivb");
		}

		public bool VerifyFile() 
		{
			return System.IO.File.Exists(this.GetFileName());
		}

		public bool VerifyConfigurationFile() 
		{
			return System.IO.File.Exists(this.GetConfigurationFileName());
		}

		public void RunMacro(UserCommand aCmd) 
		{
			try 
			{
				// The module is looked up by the command group's name and the member by the macro
				// name, and the member is then run with no arguments. Any failure is shown in a
				// message box instead of propagating.
				InventorVBAComponent oVBAComponent = m_Project.InventorVBAComponents[aCmd.m_UserCommands.m_strName];
				InventorVBAMember oVBAMember = oVBAComponent.InventorVBAMembers[aCmd.m_strName];
				object oNull = null;
				oVBAMember.Execute(ref oNull);
			}
			catch (Exception e) 
			{
				MessageBox.Show("Failed to run AutoCustomize command: " + aCmd.m_strDisplayName + e.Message);
			}
		}
	}
}

/*
 * Keeps the list of VBA macro projects that the add-in manages and stores it as
 * AutoCustomizeProjects.xml in the Macros folder. LoadConfiguration must run first because it
 * creates the list. It reads the file, or, when the file is absent, adds one default project and
 * writes the file. LoadProjects then opens, parses and configures each project whose .ivb exists
 * and builds all toolbars. AddUserProject and RemoveUserProject change the list at run time, and
 * each UserCommandsProject keeps a back reference to this manager to reach the Inventor
 * application.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;

namespace AutoCustomize 
{
	public class AutoCustomizeMgr 
	{
		private Inventor.Application m_oInventorApp;
		/// <summary>
		/// Null until LoadConfiguration runs, so every other member that walks the list needs that
		/// call first.
		/// </summary>
		private ArrayList m_UserCommandsProjects;

		public AutoCustomizeMgr(Inventor.Application oInventorApp) 
		{
			m_oInventorApp = oInventorApp;
		}
		public void CreateToolbars() 
		{
			foreach(UserCommandsProject aUserCommandsProject in m_UserCommandsProjects) 
			{
				aUserCommandsProject.CreateToolbars(m_oInventorApp);
			}
		}

		/// <summary>
		/// Only reached when no configuration file exists. The default project uses its name as
		/// both display name and file base name, so it resolves to AutoCustomize.ivb in the Macros
		/// folder.
		/// </summary>
		private void InitializeConfiguration() 
		{
			// Add the default project
			string strDefaultProjectName = NamingConvention.GetDefaultProjectName();
			UserCommandsProject pUserCommandsProject = new UserCommandsProject(this, strDefaultProjectName, strDefaultProjectName);
			m_UserCommandsProjects.Add(pUserCommandsProject);

			// Save the default configuration
			SaveConfiguration();
		}
		public void SaveConfiguration()
		{
			// Overwrites the whole file each time. Each entry becomes a Project element whose text
			// is the project name and whose ProjectFile attribute is the file base name, which is
			// the shape LoadConfiguration reads back. A null encoding makes the writer use UTF-8.
			XmlTextWriter oCfgWriter = new XmlTextWriter(NamingConvention.GetConfigurationFileName(), null);
			oCfgWriter.Formatting = Formatting.Indented;

			oCfgWriter.WriteStartDocument(true);
			oCfgWriter.WriteStartElement("Projects");

			foreach(UserCommandsProject aUserCommandsProject in m_UserCommandsProjects) 
			{
				oCfgWriter.WriteStartElement("Project");
				oCfgWriter.WriteAttributeString("ProjectFile", aUserCommandsProject.m_strFileName);
				oCfgWriter.WriteString(aUserCommandsProject.m_strName);
				oCfgWriter.WriteEndElement();
			}

			oCfgWriter.WriteEndElement();
			oCfgWriter.Close();
		}

		public void LoadConfiguration() 
		{
			// Replacing the list discards any projects already held, so a second call does not
			// duplicate entries.
			m_UserCommandsProjects = new ArrayList();
			
			// Verify if there is a configuration file
			if(!System.IO.File.Exists(NamingConvention.GetConfigurationFileName())) 
			{
				// Add the default project
				InitializeConfiguration();
				return;
			}
					
			// Read the configuration file
			XmlDocument oCfgReader = new XmlDocument();
			// With no resolver, external resources referenced by the XML are not fetched while
			// loading.
			oCfgReader.XmlResolver = null;
			try 
			{
				oCfgReader.Load(NamingConvention.GetConfigurationFileName());
				XmlNodeList xmlNodeProjectList = oCfgReader.GetElementsByTagName("Project");
				foreach(XmlElement xmlElement in xmlNodeProjectList) 
				{
					// The first child node is taken as the element's text. An empty Project
					// element or a missing ProjectFile attribute throws, and the catch below then
					// stops loading silently, keeping the projects read so far.
					string strName = xmlElement.ChildNodes[0].Value;
					string strFileName = xmlElement.Attributes["ProjectFile"].Value;
					UserCommandsProject aUserCommandsProject = new UserCommandsProject(this, strName, strFileName);
					m_UserCommandsProjects.Add(aUserCommandsProject);
				}
			} 
			catch            
			{ 
				// Ignore errors
			}
		}

		public Inventor.Application GetApplication()
		{
			return m_oInventorApp;
		}
		public IEnumerable UserCommandsProjects() 
		{
			return m_UserCommandsProjects;
		}
		public bool AddUserProject(Inventor.InventorVBAProject oProject) 
		{
			VBIDE.VBProject oVBARProject = (VBIDE.VBProject)oProject.VBProject;
			if(oVBARProject == null)
			{
				return false;
			}
			// Only the base name is kept, and GetFileName later rebuilds the path as the Macros
			// folder plus this name plus .ivb. For example, C:\x\MyMacros.ivb is stored as
			// MyMacros.
			string oVBARProjectExt = Path.GetFileNameWithoutExtension(oVBARProject.FileName);
			UserCommandsProject aUserCommandsProject = new UserCommandsProject(this, oProject.Name, oVBARProjectExt);
            
			// The list and the manager file are updated before the project is opened. When the
			// project has no configuration file yet, the default toolbars are built and then
			// saved, so the next load finds one.
			try 
			{
				m_UserCommandsProjects.Add(aUserCommandsProject);
				SaveConfiguration();

				// Open the project needed by the plugin
				aUserCommandsProject.Open(m_oInventorApp);

				// Parse the AutoCustomize commands and create the UserCommands
				aUserCommandsProject.Parse(m_oInventorApp);

				// Verify if there is the configuration file (missing the first time the plugin is run)
				if(aUserCommandsProject.VerifyConfigurationFile()) 
				{
					// Load the configuration
					aUserCommandsProject.LoadProjectConfiguration();

					// Create the toolbars accordingly
					aUserCommandsProject.CreateToolbars(m_oInventorApp);
				}
				else 
				{
					// Create the default toolbars
					aUserCommandsProject.CreateToolbars(m_oInventorApp);

					// Save the default configuration
					aUserCommandsProject.SaveProjectConfiguration();
				}
			}
			catch
			{
				// On any exception the project is removed from the in-memory list and false is
				// returned. The manager file written above is not rewritten here.
				if(aUserCommandsProject != null)
					m_UserCommandsProjects.Remove(aUserCommandsProject);

				return false;
			}
	        
			return true;
		}
		/// <summary>
		/// Releases the project's VBA reference and detaches its commands before removing it from
		/// the list. The manager configuration file is not rewritten here.
		/// </summary>
		public bool RemoveUserProject(UserCommandsProject aUserCommandsProject) 
		{
			aUserCommandsProject.DetachCommands();

			m_UserCommandsProjects.Remove(aUserCommandsProject);

			return true;
		}
		public void LoadProjects() 
		{
			// Lazy load the projects
			foreach(UserCommandsProject aUserCommandsProject in m_UserCommandsProjects) 
			{
				// Projects whose .ivb is missing are skipped and never opened. CreateToolbars
				// below then passes over them through the null project check in
				// UserCommandsProject.
				if(aUserCommandsProject.VerifyFile()) 
				{
					// Open the project of interest
					aUserCommandsProject.Open(m_oInventorApp);

					// Parse the AutoCustomize commands and create the UserCommands
					aUserCommandsProject.Parse(m_oInventorApp);

					// Load the configuration
					aUserCommandsProject.LoadProjectConfiguration();
				}
			}

			CreateToolbars();
		}
		public void DetachCommands() 
		{
			foreach(UserCommandsProject aUserCommandsProject in m_UserCommandsProjects) 
			{
				aUserCommandsProject.DetachCommands();
			}
		}
	}
}

/*
 * Wraps a VBA project for display in a list. At construction it records whether any of its modules
 * follows the module naming convention, and ToString appends a note when none does.
 */
using System;
using System.Collections;
using Inventor;

namespace AutoCustomize 
{
	public class UserVBAProject 
	{
		public InventorVBAProject m_Project;
		public bool m_bIsCompliant;

		public UserVBAProject(InventorVBAProject oProject)
		{
			m_Project = oProject;
			m_bIsCompliant = this.IsNamingConventionCompliantProject();
		}

		public override string ToString() 
		{
			if(m_bIsCompliant) 
			{
			    return m_Project.Name;
			}
			return m_Project.Name + @" (does not follow the naming convention for module names)";
		}

		public bool IsCompliantProject() 
		{
			return m_bIsCompliant;
		}

		private bool IsNamingConventionCompliantProject() 
		{
			IDictionary EnvironmentDictionary = NamingConvention.ModuleEnvironmentDictionary();

			foreach(InventorVBAComponent aVBAComponent in m_Project.InventorVBAComponents) 
			{
				string strModuleName = aVBAComponent.Name;
				// One matching module is enough for the whole project to count as compliant.
				if(EnvironmentDictionary.Contains(strModuleName)) 
				{
					return true;
				}
			}

			return false;
		}
	}
}

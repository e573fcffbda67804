using System;
using Inventor;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AutoCustomize
{
	[GuidAttribute("963308E2-D850-466D-A1C5-503A2E171552")]
	public class AddInServer : ApplicationAddInServer
	{
		private Inventor.Application oInventorApp;
		private AutoCustomizeMgr m_AutoCustomizeMgr = null;
		private EditCommand m_EditCommand;

        public AddInServer()
        {
        }

        #region ApplicationAddInServer Members

		public void Activate(ApplicationAddInSite AddInSiteObject, bool FirstTime)
		{
			// Initialize AddIn members.
			oInventorApp = AddInSiteObject.Application;
		
			// Any failure is shown as a message rather than thrown to the host; if LoadProjects
			// throws, the edit command is never made.
			try
			{
                // Load projects
                LoadProjects();

				// Connect command objects
                m_EditCommand = new EditCommand(this);
				m_EditCommand.MakeCommand(oInventorApp);
			}
			catch(System.Exception)
			{	
                MessageBox.Show("Failed to initialize AutoCustomize.");
			}
        }

		public void LoadProjects()
		{
			m_AutoCustomizeMgr = new AutoCustomizeMgr(oInventorApp);
            m_AutoCustomizeMgr.LoadConfiguration();
            m_AutoCustomizeMgr.LoadProjects();
        }

        public void UnloadProjects()
        {
            // Requires the manager created by LoadProjects.
            m_AutoCustomizeMgr.DetachCommands();
            m_AutoCustomizeMgr = null;
        }

		public AutoCustomizeMgr GetManager()
		{
			return m_AutoCustomizeMgr;
		}
		
		public void Deactivate()
		{
            // Commands are detached while the application reference is still live; after
            // ReleaseComObject that wrapper can no longer be used.
            UnloadProjects();

            // release objects ...
            System.Runtime.InteropServices.Marshal.ReleaseComObject(oInventorApp);
            oInventorApp = null;

			// Finalizers run first so their COM references are dropped before the collection.
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();
		}

		public void ExecuteCommand(int CommandID)
		{
		}

        public object Automation
        {
            // This property is provided to allow the AddIn to expose an API 
            // of its own to other programs. Typically, this  would be done by
            // implementing the AddIn's API interface in a class and returning 
            // that class object through this property.

            get
            {
                return null;
			}
		}

		#endregion

		#region "WIZARD AddInRegistration"
		/// <summary>
		/// Runs when the assembly is registered for COM.
		/// </summary>
		[ComRegisterFunction()]
		public static void RegisterFunction(Type t)
		{		
			AddInRegistration.RegisterInventorAddIn(t);			
		}
		
		[ComUnregisterFunction()]
		public static void UnregisterFunction(Type t)
		{		
			AddInRegistration.UnregisterInventorAddIn(t);
		}
		#endregion
	}
}

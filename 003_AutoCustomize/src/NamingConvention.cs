/*
 * Gathers the folder paths, fixed names and the mapping from VBA module names to Inventor
 * environments. Every path is rooted in Inventor\Macros under the user's Documents folder, which
 * GetSystemFolder creates on demand.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace AutoCustomize
{
	public class NamingConvention	
	{
		public static string GetConfigurationFileName()
		{
			String SysDir = NamingConvention.GetSystemFolder();
			return System.IO.Path.Combine(SysDir,"AutoCustomizeProjects.xml");
		}
		public static string GetSystemFolder()
		{
			string s1 = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
		
            // The result ends with a backslash, so callers append file or folder names directly;
            // for example, GetIconsFolder yields ...\Inventor\Macros\Images\. Each call creates
            // the Macros folder if it is missing.
            string SystemFolder = s1+ @"\Inventor\Macros";
			if(!Directory.Exists(SystemFolder))
			{
				Directory.CreateDirectory(SystemFolder);
			}
			SystemFolder = SystemFolder + @"\";
			return SystemFolder;
		}
		public static string GetIconsFolder()
		{
			return NamingConvention.GetSystemFolder() + @"Images\";
		}
		public static string GetDefaultIconFileName()
		{
			return @"Default.ico";
		}
		public static string GetDefaultProjectName()
		{
			return @"AutoCustomize";
		}
		public static string GetEditCommandName()
		{
			return @"AutoCustomize...";
		}
		public static string ToolbarClientIDPrefix()
		{
			return @"AutoCustomize:";
		}
		public static string AddinIdentifier() 
		{
			return @"{963308E2-D850-466D-A1C5-503A2E171552}";
		}
		public static string ModuleDisplayName(string strModuleName)
		{
			string strDisplayName;
			char[] charSeparators = new Char[]{'_'};
			//Divide by the prefix automation, on the display name
			strDisplayName = strModuleName.Split(charSeparators)[1];
			return strDisplayName;
		}
		public static string ToolbarName(string strModuleName) 
		{
			return @"Macros:" + ModuleDisplayName(strModuleName);
		}
		public static string FloatingToolbarName(string strProjectName, string strModuleName) 
		{
			// The result depends only on the default project name, so all floating toolbars share
			// one display name and are told apart by their internal names.
			return @"Macros: " + NamingConvention.GetDefaultProjectName();
		}
		public static IDictionary ModuleEnvironmentDictionary() 
		{
			// A new table is built on every call. Keys are matched exactly and case-sensitively
			// against VBA module names. Values are Inventor environment internal names, which
			// UserCommands uses to attach its toolbar.
			Hashtable oRet = new Hashtable();

			oRet.Add(@"Commands_Assembly", @"AMxAssemblyEnvironment");
			oRet.Add(@"Commands_Assembly Sketch", @"AMxAssemblySketchEnvironment");
			oRet.Add(@"Commands_Weldment", @"AMxWeldmentEnvironment");
			oRet.Add(@"Commands_WeldmentFeature", @"AMxWeldmentFeatureEnvironment");
			oRet.Add(@"Commands_InventorStudio", @"Archon:Env");
			oRet.Add(@"Commands_DrawingCustom View", @"DLxDrawingCustomViewEnvironment");
			oRet.Add(@"Commands_Drawing", @"DLxDrawingEnvironment");
			oRet.Add(@"Commands_Drawing_Sketch", @"DLxDrawingSketchEnvironment");
			oRet.Add(@"Commands_Presentation", @"DXxPresentationEnvironment");
			oRet.Add(@"Commands_Sheet_Metal", @"MBxSheetMetalEnvironment");
			oRet.Add(@"Commands_Notebook", @"NBxNotebookEnvironment");
			oRet.Add(@"Commands_iFeature", @"PMxiFeatureEnvironment");
			oRet.Add(@"Commands_Construction", @"PMxPartConstructionEnvironment");
			oRet.Add(@"Commands_Part", @"PMxPartEnvironment");
			oRet.Add(@"Commands_Sketch", @"PMxPartSketchEnvironment");
			oRet.Add(@"Commands_Sketch3D", @"PMxPartSketch3dEnvironment");
			oRet.Add(@"Commands_Explicit", @"PMxPartSolidEditEnvironment");
			oRet.Add(@"Commands_Inventor", @"FWxMainFrameEnvironment");

			return oRet;
		}
	}
}

using System;
using Microsoft.Win32;

namespace AutoCustomize
{
	/// <summary>
	/// COM registration of the add-in server: the host finds add-ins by the class id of their
	/// server, under which the add-in's name and class are recorded.
	/// </summary>
	public class AddInRegistration
	{
		public static void RegisterInventorAddIn(Type t)
		{
			using (RegistryKey oKey = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + t.GUID.ToString("B")))
			{
				oKey.SetValue(null, NamingConvention.GetDefaultProjectName());
				oKey.SetValue("Class", t.FullName);
			}
		}

		public static void UnregisterInventorAddIn(Type t)
		{
			Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + t.GUID.ToString("B"), false);
		}
	}
}

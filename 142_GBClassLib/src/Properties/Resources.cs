namespace GBClassLib.Properties
{
	/// <summary>
	/// The assembly's own strings (Resources.resx), looked up by name.
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new System.Resources.ResourceManager("GBClassLib.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static string BomMemberError { get { return ResourceManager.GetString("BomMemberError"); } }
		internal static string BomUnitError { get { return ResourceManager.GetString("BomUnitError"); } }
		internal static string BomUnitTypeError { get { return ResourceManager.GetString("BomUnitTypeError"); } }
		internal static string BomVaries { get { return ResourceManager.GetString("BomVaries"); } }
		internal static string DateEditClear { get { return ResourceManager.GetString("DateEditClear"); } }
		internal static string DateEditToday { get { return ResourceManager.GetString("DateEditToday"); } }
		internal static string MassPropUpdateDisabled { get { return ResourceManager.GetString("MassPropUpdateDisabled"); } }
		internal static string MassPropsUnavailable { get { return ResourceManager.GetString("MassPropsUnavailable"); } }
		internal static string ReadOnlyString { get { return ResourceManager.GetString("ReadOnlyString"); } }
		internal static string TextEditMenuCopy { get { return ResourceManager.GetString("TextEditMenuCopy"); } }
		internal static string TextEditMenuCut { get { return ResourceManager.GetString("TextEditMenuCut"); } }
		internal static string TextEditMenuDelete { get { return ResourceManager.GetString("TextEditMenuDelete"); } }
		internal static string TextEditMenuPaste { get { return ResourceManager.GetString("TextEditMenuPaste"); } }
		internal static string TextEditMenuSelectAll { get { return ResourceManager.GetString("TextEditMenuSelectAll"); } }
		internal static string TextEditMenuUndo { get { return ResourceManager.GetString("TextEditMenuUndo"); } }
	}
}

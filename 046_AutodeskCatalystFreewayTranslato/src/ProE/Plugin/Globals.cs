using Autodesk.Catalyst.Freeway.Translators.ProE.Plugin;
using System.Reflection;

namespace Autodesk.Catalyst.Freeway.Translators.ProE.Plugin
{
	/// <summary>
	/// Globals provide access to constant registered type, factory, and version identifiers for use throughout
	/// your code.  
	/// </summary>
	public class Globals
	{
		/// <summary>
		/// This namespace is unique to a particular PlugIn.
		/// </summary>
		public readonly static string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

		/// <summary>
		/// RegisteredTypeFactories contains all of the unique identifiers for your objects. These identifers
		///  are used to register and access your objects without requiring compile-time references.
		/// </summary>
		public class RegisteredTypeFactories
		{
		}

		/// <summary>
		/// RegisteredTypes define unique registry names for your objects and commands.
		/// </summary>
		public class RegisteredTypes
		{
		}

		/// <summary>
		/// RegisteredTypeVersions define the registered version of your objects.
		/// </summary>
		public class RegisteredTypeVersions
		{
		}
	}
}

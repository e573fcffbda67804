using System.Reflection;

namespace Autodesk.Catalyst.Components.Video.PlugIn
{
    /// <summary>
    /// Shared identifiers for the plug-in; the nested classes are empty holders for type and
    /// revision identifiers.
    /// </summary>
    public class Globals
    {
        #region Readonly fields
        /*===========================================================================*/
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;
        /*==========================================================================*/
        #endregion



		/// <summary>
		/// Contains the identifiers for all the types implemented by this plug in.
		/// </summary>
		public class RegisteredTypes
		{
		}

		/// <summary>
		/// Contains the identifiers for all the revisions of the types implemented
		/// by this plug in.
		/// </summary>
		public class RegisteredTypeVersions
		{
		}

		/// <summary>
		/// Contains a collection of type factories implemented by this assembly
		/// available to register with Framework.
		/// </summary>
		public class RegisteredTypeFactories
		{
			/// <summary>
			/// Initializes a new instance of the RegisteredTypeFactories class.
			/// </summary>
			public RegisteredTypeFactories()
			{
			}
		}
    }
}

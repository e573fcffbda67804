namespace Autodesk.Catalyst.Components.Shapes.PlugIn
{
    /// <summary>
    /// UniqueIdentifier is the executing assembly's simple name, so renaming the assembly changes
    /// its value.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// UniqueIdentifier: a unique identifier for the plugin which can be used in generateing UUIDs
        /// </summary>
		public static readonly string UniqueIdentifier = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

		public class RegisteredTypeFactories
		{
		}

		public class RegisteredTypes
		{
		}

		public class RegisteredTypeVersions
		{
		}
    }
}

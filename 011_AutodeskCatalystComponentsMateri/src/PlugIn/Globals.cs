namespace Autodesk.Catalyst.Components.Materials.PlugIn
{
    ///	 <summary>
    ///	 Summary description  for Globals. 
    ///	 </summary>
    public class Globals
    {
        /// <summary>
        /// The identifier is the executing assembly's simple name, read once when the class is
        /// first used.
        /// </summary>
        public readonly static string UniqueIdentifier = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

        ///	 <summary>
        ///	 Summary description  for RegisteredTypes. 
        ///	 </summary>
        public class RegisteredTypes
        {
            public RegisteredTypes()
            {
            }
        }

        ///	 <summary>
        ///	 Summary description  for RegisteredTypeVersions. 
        ///	 </summary>
        /// <exclude/>
        public class RegisteredTypeVersions
        {
            public RegisteredTypeVersions()
            {
            }
        }

        ///	 <summary>
        ///	 Summary description  for RegisteredTypeFactories. 
        ///	 </summary>
        /// <exclude/>
        public class RegisteredTypeFactories
        {
            public RegisteredTypeFactories()
            {
            }
        }
    }
}

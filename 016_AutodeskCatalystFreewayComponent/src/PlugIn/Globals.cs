using System.Reflection;

namespace Autodesk.Catalyst.Freeway.Components.Browser.PlugIn
{
    public class Globals
    {
        /// <summary>
        /// The plug-in's identifier: the assembly's simple name.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;
    }
}

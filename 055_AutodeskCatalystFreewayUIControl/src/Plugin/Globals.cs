using System.Reflection;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Plugin
{
    /// <summary>
    /// The plug-in's identifier: the assembly's simple name.
    /// </summary>
    public class Globals
    {
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;
    }
}

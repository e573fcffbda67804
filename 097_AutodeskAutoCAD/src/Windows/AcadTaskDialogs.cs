using System.IO;

namespace Autodesk.AutoCAD.Windows
{
    /// <summary>
    /// The task dialog definitions of this assembly (AcadTaskDialogs.xml beside it) and their ids.
    /// </summary>
    internal static class AcadTaskDialogs
    {
        public const string AutoCADEnableCustomizationSync  = "AutoCADEnableCustomizationSync";
        public const string AutoCADDisableCustomizationSync = "AutoCADDisableCustomizationSync";

        public static string Source()
        {
            return Path.Combine(Path.GetDirectoryName(typeof(AcadTaskDialogs).Assembly.Location), "AcadTaskDialogs.xml");
        }
    }
}

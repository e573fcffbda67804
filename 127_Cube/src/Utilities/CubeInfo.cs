using System.Windows.Automation;

namespace Cube.Utilities
{
    /// <summary>
    /// Maps UI Automation control types to the cube control classes used in generated code.
    /// </summary>
    public static class CubeInfo
    {
        /// <summary>
        /// "UI" followed by the bare control type name, e.g. ControlType.Button gives "UIButton".
        /// </summary>
        public static string GetCubeType(ControlType controlType)
        {
            return "UI" + controlType.ProgrammaticName.Replace("ControlType.", "");
        }
    }
}

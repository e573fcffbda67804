using System.Windows.Automation;

namespace Cube.Utilities
{
    /// <summary>
    /// IRecordable is a interface the proxy need to inherit from.
    /// It provides interfaces for listener to retrieve all registered UIMaps.
    /// </summary>
    public interface IRecordable : IRegisterControls
    {
        /// <summary>
        /// Get target control as root control. Usually it's main window
        /// in proxy side, it's a control retrieved from UI.
        /// </summary>
        /// <param name="processId">Process on which the control located.</param>
        /// <returns>Root control object.</returns>
        object GetRootControl(int processId);

        /// <summary>
        /// Define the root object's name when generating root proxy.
        /// </summary>
        string RootVariableName { get; }
    }
}

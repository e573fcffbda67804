using System;
using System.Collections.Generic;

namespace JalbeMex.Forms.ParameterEditor
{
    /// <summary>
    /// The parameter being defined, handed to the dialog by its host.
    /// </summary>
    [CLSCompliant(false)]
    public interface IParameterInfo
    {
    }

    /// <summary>
    /// The type picked in the dialog (double, string or bool).
    /// </summary>
    public class ParameterTypeSelectedEventArgs : EventArgs
    {
        public Type ParameterType { get; set; }
    }

    /// <summary>
    /// The values of a multi-value list defined in the dialog.
    /// </summary>
    public class MultiValueListEditedEventArgs : EventArgs
    {
        public IEnumerable<string> Values { get; set; }
    }

    /// <summary>
    /// A parameter to create; the host sets Created when it made it. Export is null where export
    /// does not apply (text and yes/no types).
    /// </summary>
    public class ParameterCreatingEventArgs : EventArgs
    {
        public ParameterCreatingEventArgs(EventHandler equationRequested)
        {
            EquationRequested = equationRequested;
        }

        /// <summary>
        /// The dialog's EquationRequested handlers, for a host that needs the equation before it
        /// creates the parameter.
        /// </summary>
        public EventHandler EquationRequested { get; private set; }
        public string Name { get; set; }
        public Type ParameterType { get; set; }
        public IEnumerable<string> MultiValueListValues { get; set; }
        public string Unit { get; set; }
        public string Comment { get; set; }
        public bool Key { get; set; }
        public bool? Export { get; set; }
        public bool Created { get; set; }
    }
}

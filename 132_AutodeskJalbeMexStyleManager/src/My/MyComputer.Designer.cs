using System.ComponentModel;

namespace Autodesk.JalbeMex.StyleManager.My {
    
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.CodeDom.Compiler.GeneratedCode("MyTemplate", "10.0.0.0")]
    internal class MyComputer : Microsoft.VisualBasic.Devices.Computer {
        [System.Diagnostics.DebuggerHidden()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MyComputer() {
        }
    }
}

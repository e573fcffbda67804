using System.ComponentModel;

namespace Autodesk.JalbeMex.StyleManager.My {
    
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.CodeDom.Compiler.GeneratedCode("MyTemplate", "10.0.0.0")]
    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
        public MyApplication() {
        }
    }
}

namespace Autodesk.Catalyst.Components.Environments
{
    using System.Windows.Forms;

    /// <summary>
    /// The plug-in's test window. The plug-in only keeps a field for it and never opens it.
    /// </summary>
    public class TestForm : Form
    {
    }
}

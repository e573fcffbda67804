// Stand-in for the host modeller's interop: a loaded VBA project.
namespace Inventor
{
    public class InventorVBAProject
    {
        internal InventorVBAProject(string name, VBIDE.VBProject vbProject)
        {
            Name = name;
            VBProject = vbProject;
        }

        public string Name { get; private set; }
        public object VBProject { get; private set; }
        public InventorVBAComponents InventorVBAComponents { get; } = new InventorVBAComponents();
    }
}

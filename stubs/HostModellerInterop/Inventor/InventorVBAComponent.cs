// Stand-in for the host modeller's interop: one module of a VBA project.
namespace Inventor
{
    public class InventorVBAComponent
    {
        internal InventorVBAComponent(InventorVBAProject project, string name, VBIDE.vbext_ComponentType type)
        {
            Parent = project;
            Name = name;
            VBComponent = new VBIDE.VBComponent(type);
        }

        public InventorVBAProject Parent { get; private set; }
        public string Name { get; private set; }
        public object VBComponent { get; private set; }
        public InventorVBAMembers InventorVBAMembers { get; } = new InventorVBAMembers();
    }
}

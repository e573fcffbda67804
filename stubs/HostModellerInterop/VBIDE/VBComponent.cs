// Stand-in for the VBA extensibility interop the host hands out: a VBA module and its kind.
namespace VBIDE
{
    public class VBComponent
    {
        public VBComponent(string name, vbext_ComponentType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }
        public vbext_ComponentType Type { get; private set; }
    }
}

// Stand-in for the VBA extensibility interop the host hands out: a VBA module and its kind.
namespace VBIDE
{
    public class VBComponent
    {
        public VBComponent(vbext_ComponentType type)
        {
            Type = type;
        }

        public vbext_ComponentType Type { get; private set; }
    }
}

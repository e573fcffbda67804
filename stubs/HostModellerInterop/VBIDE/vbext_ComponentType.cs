// Stand-in for the VBA extensibility interop: the kinds of VBA modules.
namespace VBIDE
{
    public enum vbext_ComponentType
    {
        vbext_ct_StdModule = 1,
        vbext_ct_ClassModule = 2,
    }
}

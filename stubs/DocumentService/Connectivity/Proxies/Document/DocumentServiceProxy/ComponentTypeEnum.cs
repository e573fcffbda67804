// Stand-in for the document service proxy: the kinds of components; the callers use two names for each.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public enum ComponentTypeEnum
    {
        kComponentPart = 0,
        kPartComponent = kComponentPart,
        kComponentAssembly = 1,
        kAssemblyComponent = kComponentAssembly,
        kComponentVirtual = 2,
        kVirtualComponent = kComponentVirtual,
    }
}

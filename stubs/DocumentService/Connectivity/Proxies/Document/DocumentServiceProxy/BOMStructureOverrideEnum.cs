// Stand-in for the document service proxy: how an instance overrides its component's structure.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public enum BOMStructureOverrideEnum
    {
        kBOMStructOverrideDefault = -1,
        kReference = 0,
    }
}

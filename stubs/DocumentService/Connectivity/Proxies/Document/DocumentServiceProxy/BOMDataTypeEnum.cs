// Stand-in for the document service proxy: the value types of properties, in the order the service numbers them.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public enum BOMDataTypeEnum
    {
        kNumberDataType = 0,
        kDateType = 1,
        kBoolDataType = 2,
        kStringDataType = 3,
    }
}

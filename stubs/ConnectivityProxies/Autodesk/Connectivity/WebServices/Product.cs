// Stand-in for the data server SDK's product record.
namespace Autodesk.Connectivity.WebServices
{
    public class Product
    {
        public string ProductName;
        public string DisplayName;
        public string ProductVersion;
    }
}

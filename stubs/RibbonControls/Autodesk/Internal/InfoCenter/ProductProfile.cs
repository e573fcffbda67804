// Stand-in for the ribbon library: the product the info center runs in.
namespace Autodesk.Internal.InfoCenter
{
    public class ProductProfile
    {
        public string Locale { get; set; }
        public string SerialNumber { get; set; }
        public string ProductPath { get; set; }
        public string ProductNameVersion { get; set; }
        public string ProductMsiGuid { get; set; }
        public string ProductName { get; set; }
        public string UserDataFilePath { get; set; }
        public string ProductHKCUPath { get; set; }
        public string ProductHKLMPath { get; set; }
    }
}

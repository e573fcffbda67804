// Stand-in for the data server SDK's record of a bill-of-materials component.
namespace Autodesk.Connectivity.WebServices
{
    public class BOMComp
    {
        public string Name;
        public double BaseQty;
        public string BaseUOM;
    }
}

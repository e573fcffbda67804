// Stand-in for the data server SDK's record of an instance of a bill-of-materials component.
namespace Autodesk.Connectivity.WebServices
{
    public class BOMInst
    {
        public int Quant;
    }
}

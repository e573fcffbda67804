// Stand-in for the data server SDK's record of a bill-of-materials property.
namespace Autodesk.Connectivity.WebServices
{
    public class BOMProp
    {
        public string DispName;
    }
}

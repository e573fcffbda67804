// Stand-in for the data server SDK's record of a bill-of-materials component's attribute value.
namespace Autodesk.Connectivity.WebServices
{
    public class BOMCompAttr
    {
        public string Val;
    }
}

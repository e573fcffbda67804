// Stand-in for the data server SDK's record of a property definition.
namespace Autodesk.Connectivity.WebServices
{
    public class PropDef
    {
        public string DispName;
    }
}

// Stand-in for the data server SDK's permission record.
namespace Autodesk.Connectivity.WebServices
{
    public class Permis
    {
        public long Id;
    }
}

// Stand-in for the data server SDK's record of a search condition.
namespace Autodesk.Connectivity.WebServices
{
    public class SrchCond
    {
        public long SrchOper;
        public string SrchTxt;
    }
}

// Stand-in for the drafting host's drawing database API: starts transactions on a database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TransactionManager
    {
        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }
}

// Stand-in for the drafting host's drawing database API: a drawing database held in memory.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Database
    {
        private readonly TextStyleTable m_textStyleTable = new TextStyleTable();

        public Database()
        {
            TransactionManager = new TransactionManager();
        }

        public TransactionManager TransactionManager { get; private set; }

        public ObjectId TextStyleTableId
        {
            get { return m_textStyleTable.Id; }
        }

        // The current text style.
        public ObjectId Textstyle { get; set; }
    }
}

// Stand-in for the drafting host's drawing database API: the id of an object of a drawing database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct ObjectId
    {
        private readonly DBObject m_object;

        internal ObjectId(DBObject obj)
        {
            m_object = obj;
        }

        internal DBObject GetObject()
        {
            return m_object;
        }
    }
}

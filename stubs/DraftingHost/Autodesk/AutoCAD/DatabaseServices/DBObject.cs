// Stand-in for the drafting host's drawing database API: an object of a drawing database.
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBObject : IDisposable
    {
        public ObjectId Id
        {
            get { return new ObjectId(this); }
        }

        public void Dispose()
        {
        }
    }
}

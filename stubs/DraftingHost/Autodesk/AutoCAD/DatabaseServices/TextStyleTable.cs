// Stand-in for the drafting host's drawing database API: the text styles of a drawing.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTable : DBObject
    {
        private readonly List<TextStyleTableRecord> m_records = new List<TextStyleTableRecord>();

        public ObjectId Add(TextStyleTableRecord record)
        {
            m_records.Add(record);
            return record.Id;
        }
    }
}

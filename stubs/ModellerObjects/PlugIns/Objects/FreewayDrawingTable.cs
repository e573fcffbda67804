// Stand-in for the modeller's object model: a table drawn on a sheet (a title block), its cells.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayDrawingTable
    {
        private readonly List<FreewayTableCellDataInfo> mCells = new List<FreewayTableCellDataInfo>();

        public List<FreewayTableCellDataInfo> Cells
        {
            get { return mCells; }
        }
    }
}

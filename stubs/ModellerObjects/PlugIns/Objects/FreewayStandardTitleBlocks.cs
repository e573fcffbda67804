// Stand-in for the modeller's object model: the standard title blocks a sheet can carry (the lost
// drawing library holds their tables; here each lists the usual fields).
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public static class FreewayStandardTitleBlocks
    {
        private static readonly string[] mFields = { "TITLE", "DRAWN BY", "DATE", "SCALE", "SHEET", "SHEET INDEX" };

        public static List<string> StandardTitleBlockNames
        {
            get { return new List<string> { "ANSI", "ISO" }; }
        }

        /// <summary>The table of the standard (the first standard's for an unknown name).</summary>
        public static FreewayDrawingTable GetTable(string standardName)
        {
            FreewayDrawingTable table = new FreewayDrawingTable();
            foreach (string field in mFields)
                table.Cells.Add(new FreewayTableCellDataInfo(field));
            return table;
        }
    }
}

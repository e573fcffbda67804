// Stand-in for the modeller's object model: a cell of a drawing table (its field's internal name).
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayTableCellDataInfo
    {
        public FreewayTableCellDataInfo(string internalName)
        {
            InternalName = internalName;
        }

        public string InternalName { get; private set; }
    }
}

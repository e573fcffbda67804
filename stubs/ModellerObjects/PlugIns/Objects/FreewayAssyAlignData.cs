// Stand-in for the modeller's object model: the settings of an align (mate or flush) constraint: the offset between the faces.
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyAlignData : FreewayAssyData
    {
        public FreewayAssyAlignData(IStorageProvider provider, AssySenseType sense, double value)
        {
            AssySense = sense;
            OffsetValue = value;
        }

        public double OffsetValue { get; set; }
    }
}

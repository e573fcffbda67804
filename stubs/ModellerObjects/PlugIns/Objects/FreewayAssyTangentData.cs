// Stand-in for the modeller's object model: the settings of a tangent constraint: the offset between the surfaces.
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyTangentData : FreewayAssyData
    {
        public FreewayAssyTangentData(IStorageProvider provider, AssySenseType sense, double value)
        {
            AssySense = sense;
            OffsetValue = value;
        }

        public double OffsetValue { get; set; }
    }
}

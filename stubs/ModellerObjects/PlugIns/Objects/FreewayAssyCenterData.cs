// Stand-in for the modeller's object model: the settings of a centre (axes aligned) constraint: the offset along the axes.
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyCenterData : FreewayAssyData
    {
        public FreewayAssyCenterData(IStorageProvider provider, AssySenseType sense, double value)
        {
            AssySense = sense;
            OffsetValue = value;
        }

        public double OffsetValue { get; set; }
    }
}

// Stand-in for the modeller's object model: the settings of an angle constraint: the angle between the geometries, in degrees.
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyAngleData : FreewayAssyData
    {
        public FreewayAssyAngleData(IStorageProvider provider, AssySenseType sense, double value)
        {
            AssySense = sense;
            Angle = value;
        }

        public double Angle { get; set; }
    }
}

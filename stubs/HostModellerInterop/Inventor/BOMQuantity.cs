// Stand-in for the host modeller's interop: a component's base quantity for the bill of materials.
using System.Xml.Linq;

namespace Inventor
{
    public class BOMQuantity
    {
        private readonly XElement _settings;

        internal BOMQuantity(XElement settings)
        {
            _settings = settings;
        }

        // A quantity given in units (BaseUnits set) is a parameter quantity, else it counts each.
        public string BaseUnits { get { return (string)_settings.Attribute("BaseUnits") ?? ""; } }

        public double GetEvaluatedBaseQuantity(out BOMQuantityTypeEnum QuantityType)
        {
            QuantityType = BaseUnits.Length == 0 ? BOMQuantityTypeEnum.kEachBOMQuantity : BOMQuantityTypeEnum.kParameterBOMQuantity;
            return (double?)_settings.Attribute("BaseQuantity") ?? 1.0;
        }
    }
}

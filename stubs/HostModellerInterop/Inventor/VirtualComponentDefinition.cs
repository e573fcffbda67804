// Stand-in for the host modeller's interop: a component that has no file of its own.
namespace Inventor
{
    public class VirtualComponentDefinition : ComponentDefinition
    {
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kVirtualComponentDefinitionObject; } }
        public string _PropertySetsId { get; internal set; }
        public string DisplayName { get; internal set; }
        public PropertySets PropertySets { get { return Owner.PropertySets; } }
    }
}

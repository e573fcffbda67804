// Stand-in for the host modeller's interop: the object type codes its objects report.
namespace Inventor
{
    public enum ObjectTypeEnum
    {
        kAssemblyComponentDefinitionObject,
        kPartComponentDefinitionObject,
        // The value the parts compare with.
        kVirtualComponentDefinitionObject = 100675072,
    }
}

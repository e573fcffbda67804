// Stand-in for the host modeller's interop: the object type codes its objects report.
namespace Inventor
{
    public enum ObjectTypeEnum
    {
        kApplicationObject = 50331904,
        kAssemblyComponentDefinitionObject = 100675073,
        kPartComponentDefinitionObject = 100675074,
        // The value the parts compare with.
        kVirtualComponentDefinitionObject = 100675072,
    }
}

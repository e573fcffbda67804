// Stand-in for the host modeller's interop: the AttributeSets object type that interop signatures name.
namespace Inventor
{
    public class AttributeSets
    {
    }
}

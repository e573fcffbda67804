// Stand-in for the host modeller's interop: the CornerDefinition object type that interop signatures name.
namespace Inventor
{
    public class CornerDefinition
    {
    }
}

// Stand-in for the host modeller's interop: the ObjectCollection object type that interop signatures name.
namespace Inventor
{
    public class ObjectCollection
    {
    }
}

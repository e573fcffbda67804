// Stand-in for the host modeller's interop: the Box object type that interop signatures name.
namespace Inventor
{
    public class Box
    {
    }
}

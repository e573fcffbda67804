// Stand-in for the host modeller's interop: the Faces object type that interop signatures name.
namespace Inventor
{
    public class Faces
    {
    }
}

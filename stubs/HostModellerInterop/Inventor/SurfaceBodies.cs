// Stand-in for the host modeller's interop: the SurfaceBodies object type that interop signatures name.
namespace Inventor
{
    public class SurfaceBodies
    {
    }
}

// Stand-in for the host modeller's interop: the SurfaceBody object type that interop signatures name.
namespace Inventor
{
    public class SurfaceBody
    {
    }
}

// Stand-in for the host modeller's interop: the RenderStyle object type that interop signatures name.
namespace Inventor
{
    public class RenderStyle
    {
    }
}

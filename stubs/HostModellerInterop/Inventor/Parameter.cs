// Stand-in for the host modeller's interop: the Parameter object type that interop signatures name.
namespace Inventor
{
    public class Parameter
    {
    }
}

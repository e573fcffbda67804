// Stand-in for the host modeller's interop: the ParametersEnumerator object type that interop signatures name.
namespace Inventor
{
    public class ParametersEnumerator
    {
    }
}

// Stand-in for the host modeller's interop: the ComponentOccurrencesEnumerator object type that interop signatures name.
namespace Inventor
{
    public class ComponentOccurrencesEnumerator
    {
    }
}

// Stand-in for the host modeller's interop: the PartFeature object type that interop signatures name.
namespace Inventor
{
    public class PartFeature
    {
    }
}

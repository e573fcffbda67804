// Stand-in for the host modeller's interop: the FeatureDimensions object type that interop signatures name.
namespace Inventor
{
    public class FeatureDimensions
    {
    }
}

// Stand-in for the modeller's object model: FreewayFavorites.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFavorites
    {
    }
}

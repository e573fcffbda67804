// Stand-in for the modeller's object model: the bodies shown as a preview of a request's result.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayPreviewBodies
    {
    }
}

// Stand-in for the modeller's interfaces: a document in which 3-D objects are created, as the browser
// asks it for the occurrence being edited.
using Autodesk.Catalyst.Components.Core.Utility;
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreeway3DCreationContext
    {
        PathedObject FreewayActiveOccurrencePath();
    }
}

// Stand-in for the modeller's interfaces: an assembly constraint as the browser selects it (the two constrained objects, seen from a parent occurrence).
using Autodesk.Catalyst.Components.Core.Utility;
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreewayBrowserContextForConstraint
    {
        PathedObject SetPathFromRootToParent { set; }

        PathedObject PathedObjectForSelection1();

        PathedObject PathedObjectForSelection2();

        bool IsSuppressed();
    }
}

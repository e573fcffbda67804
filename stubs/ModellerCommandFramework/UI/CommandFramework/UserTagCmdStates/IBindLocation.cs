// Stand-in for the modeller's command layer: where an in-place editor is placed (the caption of the
// object being renamed in the browser or the view).
namespace Autodesk.Catalyst.Freeway.UI.CommandFramework.UserTagCmdStates
{
    public interface IBindLocation
    {
    }
}

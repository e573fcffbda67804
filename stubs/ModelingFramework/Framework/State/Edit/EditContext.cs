// Stand-in for the modelling framework: what a sheet is being edited in (the object new work goes
// into, e.g. the component being edited).
namespace Autodesk.Catalyst.Components.Framework.State.Edit
{
    public class EditContext
    {
        public object ActiveObject { get; set; }
    }
}

// Stand-in for the modelling framework: what a sheet is being edited in (the object new work goes
// into, e.g. the component being edited).
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.State.Edit
{
    public class EditContext
    {
        public PathedObject ActiveObject { get; set; }
    }
}

// Stand-in for the modelling framework's model layer: a 3-D sheet's background setting (the
// background in force).
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class SheetBackground
    {
        public IBackground ActiveValue { get; set; }
    }
}

// Stand-in for the modeller's object model: the modeller document's 3-D (model) sheet.
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySheet3D : ModelSheet3D
    {
    }
}

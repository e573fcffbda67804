// Stand-in for the modeller's object model: the modeller document's 3-D (model) sheet.
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySheet3D : ModelSheet3D
    {
        /// <summary>Applies the document's view settings to the sheet's views again (drawn by the lost renderer: nothing to do here).</summary>
        public void RefreshViewSettings()
        {
        }
    }
}

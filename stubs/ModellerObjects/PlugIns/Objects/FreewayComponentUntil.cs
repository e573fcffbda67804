// Stand-in for the modeller's object model: checks a request makes on the running application's
// document before it changes the model.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public static class FreewayComponentUntil
    {
        /// <summary>Makes the 3-D sheet the active sheet of the active modeller document.</summary>
        public static void ValidateActivateModel3DSheet()
        {
            FreewayDocument document = Application.ApplicationInstance == null ? null : Application.ApplicationInstance.ActiveDocument as FreewayDocument;
            if (document != null && document.ActiveModelSheet != document.Sheet3D)
                document.SwitchSheet(0);
        }

        /// <summary>Recomputes the parts of the model left out of date: the kernel keeps none here.</summary>
        public static void ValidateUpdatePartialDirtyModel()
        {
        }
    }
}

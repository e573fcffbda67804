using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands
{
    /// <summary>
    /// Pastes the mesh bodies on the clipboard (PasteObjectsCommand makes it for mesh content; no part
    /// holds it). Mesh bodies are placed, moved with the triad and committed as the bodies are.
    /// </summary>
    internal class PasteMeshBodiesInteractor : PasteBodiesInteractor
    {
        public PasteMeshBodiesInteractor(Application app, FreewayDocument doc, Command cmd, PathedObject pasteContext,
            BrowserUtil.DropPointPosition pos)
            : base(app, doc, cmd, pasteContext, pos)
        {
        }
    }
}

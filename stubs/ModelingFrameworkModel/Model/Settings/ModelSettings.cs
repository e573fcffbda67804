// Stand-in for the modelling framework: the user's model settings (kept per user under
// Names.Settings.ModelSettings): the renderer models are drawn with by default.
using Autodesk.Catalyst.Components.Display.PlugIn;

namespace Autodesk.Catalyst.Components.Model.Settings
{
    public class ModelSettings
    {
        public RendererType eDefaultRenderer = RendererType.OGS;
    }
}

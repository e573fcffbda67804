// Stand-in for the framework's overlay controls: a heads-up display that draws one display list of
// its own (kept until it is invalidated) into a model window's draw.
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public abstract class OverlayCacheControl : HeadsUpDisplay
    {
        protected OverlayCacheControl(Application application)
            : base(application)
        {
        }

        protected virtual DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            return null;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext modelContext = context as ModelHeadsUpDisplayDrawContext;
            if (modelContext != null)
                modelContext.Draw(GetDrawDisplayList(modelContext));
            base.Draw(context);
        }
    }
}

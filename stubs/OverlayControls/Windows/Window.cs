// Stand-in for the framework's overlay controls: a heads-up display window of the running application.
// Its default attributes (placed in view space, over the scene, at the window's opacity) are pushed
// around what it draws into a model window.
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public abstract class Window : HeadsUpDisplay
    {
        private int mPushed;

        protected Window(Application application)
            : base(application)
        {
        }

        protected void PushDefaultAttributes(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext modelContext = context as ModelHeadsUpDisplayDrawContext;
            if (modelContext == null)
                return;
            modelContext.PushAttribute(new ViewPlacementAttribute());
            modelContext.PushAttribute(new DepthLayerAttribute(byte.MaxValue));
            modelContext.PushAttribute(new OpacityAttribute(Opacity));
            mPushed += 3;
        }

        protected void PopDefaultAttributes(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext modelContext = context as ModelHeadsUpDisplayDrawContext;
            for (; modelContext != null && mPushed > 0; mPushed--)
                modelContext.PopAttribute();
        }
    }
}

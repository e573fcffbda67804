// Stand-in for the model layer's model-window events ("Catalyst-Events-ModelWindow").
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
namespace Autodesk.Catalyst.Components.Model.Events
{
    public class ModelWindowEvents : Autodesk.Catalyst.Components.Framework.Events.Events
    {
        public ModelWindowEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-ModelWindow"; }
        }

        public event ModelWindowEventContextHandler OnDrawOverlay;

        public void FireDrawOverlay(ModelWindowEventContext context)
        {
            if (OnDrawOverlay != null && Enabled)
                OnDrawOverlay(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}

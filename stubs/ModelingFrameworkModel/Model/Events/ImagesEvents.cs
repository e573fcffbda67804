// Stand-in for the model layer's image events ("Catalyst-Events-Images").
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
namespace Autodesk.Catalyst.Components.Model.Events
{
    public class ImagesEvents : Autodesk.Catalyst.Components.Framework.Events.Events
    {
        public ImagesEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-Images"; }
        }

        public event ImagesEventContextHandler OnImageEventAdded;
        public event ImagesEventContextHandler OnImageEventRemoved;

        public void FireImageAdded(ImagesEventContext context)
        {
            if (OnImageEventAdded != null && Enabled)
                OnImageEventAdded(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}

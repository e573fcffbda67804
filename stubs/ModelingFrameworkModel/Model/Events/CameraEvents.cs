// Stand-in for the modelling framework's model layer: the camera events of the application (the host
// adds them to the event manager and fires them when a camera operation ends).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Model.Events
{
    public class CameraEvents : Autodesk.Catalyst.Components.Framework.Events.Events
    {
        private CameraEventContextHandler mOperationEnd;

        public CameraEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-Camera"; }
        }

        public event CameraEventContextHandler OnCameraEventOperationEnd
        {
            add { mOperationEnd = (CameraEventContextHandler)IncrementListeners(mOperationEnd, value); }
            remove { mOperationEnd = (CameraEventContextHandler)DecrementListeners(mOperationEnd, value); }
        }

        public void FireOperationEnd(CameraEventContext context)
        {
            if (mOperationEnd != null && Enabled)
                mOperationEnd(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}

// Stand-in for the modelling framework's user interface layer: the command that edits (moves) a
// placed image; it keeps where the image was, so a cancelled edit can put it back.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public abstract class CommandEditCanvas : Command
    {
        protected BoundedPlane mOldBoundedPlane;
        protected CommandPlaceCanvasInteractor mInteractor;

        protected CommandEditCanvas(Application application)
            : base(application)
        {
        }

        public BoundedPlane OldLocation
        {
            get { return mOldBoundedPlane; }
        }
    }
}

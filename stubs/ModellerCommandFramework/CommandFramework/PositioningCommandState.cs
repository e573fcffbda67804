// Stand-in for the modeller's command layer: the state that follows the cursor to place something.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class PositioningCommandState : FreewayCommandState
    {
        public PositioningCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>Where the cursor places the object now.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d mCurrentPt;

        /// <summary>The position is accepted (a click, or Enter): the interactor is told.</summary>
        public void Accept()
        {
            Fire(new PositioningEventArgs(PositioningEventArgs.EventArgs.Accept));
        }
    }
}

// Stand-in for the modeller's command layer: the "compute" state of the interference check; when it
// is activated (the compute button) it tells the interactor to compute the results.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class InterferenceResultsCommandState : FreewayCommandState
    {
        public InterferenceResultsCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        public override void ActivateCommandState()
        {
            base.ActivateCommandState();
            Fire(new InterferenceResultCommandStateEventArgs());
        }
    }
}

// Stand-in for the modeller's command layer: the state that takes a point in the sketch (cursor or
// typed coordinates).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.SketchFramework
{
    public class PointDefinitionSketchState : FreewayCommandState
    {
        public PointDefinitionSketchState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>Whether the typed-coordinates fields are shown.</summary>
        public bool DisplayCoordinates { get; set; }
    }
}

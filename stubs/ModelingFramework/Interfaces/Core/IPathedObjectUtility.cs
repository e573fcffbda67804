// Stand-in for the modelling framework: the application's helper for paths of model objects (the model
// layer hands it out through Singletons.PathedObjectUtility).
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public interface IPathedObjectUtility
    {
        /// <summary>The path with every object of it in the model (display nodes replaced by what they show).</summary>
        PathedObject EnsurePathForModel(PathedObject pathedObject);

        /// <summary>The transform from the space of the path's last object to world.</summary>
        Matrix3d CalculateTransformFromObjectPathToWorld(PathedObject pathedObject);

        /// <summary>The model path of a path of display objects (scene nodes); null when there is none.</summary>
        PathedObject CreatePathForModel(object[] path);
    }
}

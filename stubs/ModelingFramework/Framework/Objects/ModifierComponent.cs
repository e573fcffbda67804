// Stand-in for the modelling framework: a manipulator shown over a document's objects; it offers the
// plane that positions picked on it are inferred in.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class ModifierComponent
    {
        public Plane InferencePlane { get; set; }
    }
}

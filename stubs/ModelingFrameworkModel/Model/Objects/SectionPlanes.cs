// Stand-in for the modelling framework's model layer: the section planes a component definition holds.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class SectionPlanes : List<SectionPlane>
    {
    }
}

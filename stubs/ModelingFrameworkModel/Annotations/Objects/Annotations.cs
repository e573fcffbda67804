// Stand-in for the framework's annotations component: the annotations of a component, in order.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Annotations.Objects
{
    public class Annotations : List<Annotation>
    {
    }
}

// Stand-in for the framework's annotations component: an annotation placed in a component.
namespace Autodesk.Catalyst.Components.Annotations.Objects
{
    public class Annotation
    {
        /// <summary>Whether the annotation is shown.</summary>
        public bool Visibility { get; set; }
    }
}

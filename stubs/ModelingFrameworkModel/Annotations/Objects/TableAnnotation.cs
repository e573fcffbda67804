// Stand-in for the framework's annotations component: a table annotation, whose cells are laid out
// again in the view when asked (the stand-in has no view to lay them out in).
namespace Autodesk.Catalyst.Components.Annotations.Objects
{
    public class TableAnnotation : Annotation
    {
        public void RepositionCells(bool flag1, bool flag2)
        {
        }
    }
}

// Stand-in for the modelling framework's model layer: a group of section planes that cut together.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public abstract class SectionGroup
    {
        public abstract void Add(SectionPlane plane);
    }
}

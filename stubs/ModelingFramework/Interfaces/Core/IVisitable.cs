// Stand-in for the modelling framework: an object a VisitorContext walks.
namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public interface IVisitable
    {
        void Accept(VisitorContext context);
    }
}

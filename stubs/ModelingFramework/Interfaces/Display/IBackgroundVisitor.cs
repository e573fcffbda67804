// Stand-in for the modelling framework: a visitor of backgrounds, one call per kind.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IBackgroundVisitor
    {
        void Visit(ISolidBackground background);
        void Visit(IGradientBackground background);
        void Visit(IImageBackground background);
        void Visit(IEnvironmentBackground background);
    }
}

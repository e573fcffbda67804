// Stand-in for the modelling framework: a visitor of display geometry, one call per geometry kind.
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public interface IGeometryVisitor
    {
        void Visit(ILineMesh lineMesh);
        void Visit(ITriangleMesh triangleMesh);
        void Visit(ITextMesh textMesh);
        void Visit(IImageSprite imageSprite);
        void VisitPoint(IBaseMesh pointMesh);
        void VisitCurve(ICurve curve);
    }
}

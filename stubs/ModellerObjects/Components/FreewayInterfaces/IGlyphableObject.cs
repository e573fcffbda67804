// Stand-in for the product's interfaces: marks a model object a glyph can be placed on (a glyph's parent entity).
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IGlyphableObject
    {
    }
}

// Stand-in for the modelling framework: a text label.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface ITextMesh
    {
        TextAlignment Alignment { get; set; }
        TextVerticalAlignment VerticalAlignment { get; set; }
        TextAlignment TextContentAlignment { get; set; }
        TextVerticalAlignment TextContentVerticalAlignment { get; set; }
        TextFormat Format { get; set; }
    }
}

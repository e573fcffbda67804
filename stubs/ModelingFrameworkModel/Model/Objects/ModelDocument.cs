// Stand-in for the modelling framework's model layer: a model document and the sheet it shows.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelDocument
    {
        public ModelSheet ActiveModelSheet { get; set; }
    }
}

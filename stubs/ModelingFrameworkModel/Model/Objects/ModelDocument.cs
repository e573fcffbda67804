// Stand-in for the modelling framework's model layer: a model document and the sheet it shows.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelDocument : Autodesk.Catalyst.Components.Framework.Objects.Document
    {
        /// <summary>A model document in no storage.</summary>
        public ModelDocument()
            : base(null)
        {
        }

        public ModelSheet ActiveModelSheet { get; set; }

        /// <summary>The model window the document is shown in (its default window).</summary>
        public ModelWindow DefaultModelWindow
        {
            get { return DefaultWindow as ModelWindow; }
        }
    }
}

// Stand-in for the modelling framework's model layer: a model document and the sheet it shows.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelDocument : Autodesk.Catalyst.Components.Framework.Objects.Document
    {
        /// <summary>The model layer hands out its helper for paths of model objects.</summary>
        static ModelDocument()
        {
            Autodesk.Catalyst.Components.Interfaces.Core.Singletons.PathedObjectUtility = new ModelPathedObjectUtility();
        }

        /// <summary>A model document in no storage.</summary>
        public ModelDocument()
            : base(null)
        {
        }

        /// <summary>The body being edited in the document, or null.</summary>
        public Autodesk.Catalyst.Components.Body.Objects.Body ActiveBody { get; set; }

        public ModelSheet ActiveModelSheet { get; set; }

        /// <summary>The active sheet is the active model sheet.</summary>
        public override Autodesk.Catalyst.Components.Framework.Objects.Sheet ActiveSheet
        {
            get { return ActiveModelSheet; }
            set { ActiveModelSheet = value as ModelSheet; }
        }

        /// <summary>The model window the document is shown in (its default window; a model window of its own
        /// when none is given).</summary>
        public ModelWindow DefaultModelWindow
        {
            get
            {
                if (DefaultWindow == null)
                {
                    DefaultWindow = new ModelWindow { ModelDocument = this };
                }
                return DefaultWindow as ModelWindow;
            }
        }

        /// <summary>The frame the document's window is shown in (the stand-in's model window is its own frame).</summary>
        public ModelWindow MDIChild
        {
            get { return DefaultModelWindow; }
        }
    }
}

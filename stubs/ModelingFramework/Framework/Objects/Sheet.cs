// Stand-in for the modelling framework: a sheet of a document (what one of its windows shows) and
// what it is being edited in.
using Autodesk.Catalyst.Components.Framework.State.Edit;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Sheet
    {
        private readonly EditContext mEditContext = new EditContext();

        public EditContext EditContext
        {
            get { return mEditContext; }
        }

        public string Name { get; set; }

        /// <summary>The document the sheet belongs to.</summary>
        public Document Document { get; set; }
    
        /// <summary>Fits the sheet's view to what it shows (the stand-in's views draw nothing).</summary>
        public virtual void Fit()
        {
        }
    }
}

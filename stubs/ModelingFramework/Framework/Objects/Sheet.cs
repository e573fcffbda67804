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
    }
}

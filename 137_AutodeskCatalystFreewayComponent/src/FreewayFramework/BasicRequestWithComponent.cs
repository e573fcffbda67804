using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FreewayFramework
{
    //A basic request but with reserved variables and methods to retrieve these resources.
    public class BasicRequestWithComponent : BasicRequestWithDocument
    {
        /// <summary>
        /// Fixed at construction; there is no setter, so the component cannot change over the
        /// request's life.
        /// </summary>
        private FreewayComponent mComponent;

        public BasicRequestWithComponent(FreewayDocument doc, FreewayComponent comp)
            : base(doc)
        {
            this.mComponent = comp;
        }

        /// <summary>
        /// The preview flag goes to the base request together with the document.
        /// </summary>
        public BasicRequestWithComponent(FreewayDocument doc, FreewayComponent comp, bool preview)
            : base(doc, preview)
        {
            this.mComponent = comp;
        }

        //Obtains the FreewayComponent of the request
        public FreewayComponent GetFreewayComponent()
        {
            return this.mComponent;
        }
    }
}

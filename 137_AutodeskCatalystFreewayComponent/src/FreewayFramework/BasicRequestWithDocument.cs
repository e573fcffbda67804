namespace Autodesk.Catalyst.Freeway.Components.FreewayFramework
{
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    //A basic request but with reserved variables and methods to retrieve these resources.
    public class BasicRequestWithDocument : BasicRequest
    {
        /// <summary>
        /// Stays null until a document is given through the constructor or SetFreewayDocument;
        /// nothing here checks it.
        /// </summary>
        private FreewayDocument mDocument;

        public BasicRequestWithDocument(FreewayDocument doc)
        {
            this.mDocument = doc;
        }

        public BasicRequestWithDocument(FreewayDocument doc, bool preview)
            : base(preview)
        {
            this.mDocument = doc;
        }

        //Obtains the FreewayDocument of the request
        public FreewayDocument GetFreewayDocument()
        {
            return this.mDocument;
        }

        /// <summary>
        /// Replaces the document the request works on, so later getters return the new one.
        /// </summary>
        public void SetFreewayDocument(FreewayDocument doc)
        {
            this.mDocument = doc;
        }
    }
}

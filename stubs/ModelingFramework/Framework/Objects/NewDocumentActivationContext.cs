// Stand-in for the modelling framework: what a document factory gets when a new document is made.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class NewDocumentActivationContext : Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext
    {
        public NewDocumentActivationContext(Application application)
        {
            Application = application;
        }

        /// <summary>The application the document is made in.</summary>
        public Application Application { get; private set; }
    }
}

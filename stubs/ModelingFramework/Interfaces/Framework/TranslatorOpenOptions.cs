// Stand-in for the modelling framework: a translator's options for opening a file of another format as a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorOpenOptions
    {
        public IDocument Document { get; set; }

        public virtual void Dispose()
        {
        }
    }
}

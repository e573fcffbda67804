// Stand-in for the modelling framework: a translator's options for opening a file of another format as a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorOpenOptions
    {
        public string FileName { get; set; }

        public IDocument Document { get; set; }

        /// <summary>Whether the document opened is shown in a window (else it is opened for a caller).</summary>
        public bool OpenVisibly { get; set; }

        public TranslatorOpenFlags OpenFlags { get; set; }

        /// <summary>Whether the open is run by automation, with nobody to answer messages.</summary>
        public bool IsRunAutomation { get; set; }

        public virtual void Dispose()
        {
        }
    }
}

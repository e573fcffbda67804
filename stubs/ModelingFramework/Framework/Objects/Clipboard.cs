// Stand-in for the modelling framework: the application's clipboard, which an application makes
// its own kind of (CreateClipboard) when it starts.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Clipboard
    {
        public Clipboard(Application application)
        {
            Application = application;
        }

        public Application Application { get; private set; }

        /// <summary>Empties the clipboard (an application's own clipboard drops what it holds).</summary>
        public virtual void Clear()
        {
        }
    
        /// <summary>Whether the objects held were cut rather than copied.</summary>
        public bool IsCut { get; set; }

        /// <summary>The document the objects held come from.</summary>
        public Document SourceDocument { get; set; }
    }
}

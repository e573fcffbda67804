// Stand-in for the modelling framework's user interface layer: the busy cursor shown over a document
// while a long operation runs (the wait cursor here, not animated).
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.UI.Common.Utility
{
    public class AnimatedBusyCursor
    {
        /// <summary>A busy cursor over whatever is shown.</summary>
        public AnimatedBusyCursor()
            : this(null)
        {
        }

        public AnimatedBusyCursor(IDocument document)
        {
            ContextDocument = document;
        }

        /// <summary>The document over whose view the cursor is shown.</summary>
        public IDocument ContextDocument { get; set; }

        public void Start()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Stop()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}

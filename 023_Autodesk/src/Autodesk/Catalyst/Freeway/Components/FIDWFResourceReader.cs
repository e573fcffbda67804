using System;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Freeway.Components
{
    /// <summary>
    /// Disposable wrapper with a private constructor, so no outside code can create an instance;
    /// neither Dispose overload releases anything.
    /// </summary>
    public class FIDWFResourceReader : System.IDisposable
    {
        // not used
        unsafe void testReader()
        {
        }

        ///<summary>
        /// Constructor for DWFResourceReader object.
        ///</summary>
        private FIDWFResourceReader()
        {
        }


        ///<summary>
        /// Destructor for DWFResourceReader object.
        ///</summary>
        protected virtual void Dispose(bool bDisposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) already ran, so any finalizer registered for this object is skipped.
            GC.SuppressFinalize(this);
        }
    }
}

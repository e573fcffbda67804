using System;

namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    /// <summary>
    /// Marked serializable so the exception can cross serialization boundaries; only the message
    /// constructor is provided.
    /// </summary>
    [Serializable]
    public class Freeway3DADimensionCommandException : Exception
    {
        #region Constructors/Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Freeway3DADimensionCommandException"/> class.
        /// </summary>
        /// <param name="msg">Message containing error type.</param>
        public Freeway3DADimensionCommandException(string msg) : base(msg) { }
        #endregion
    }
}

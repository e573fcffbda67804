#region Using Directives

using System.CodeDom;

#endregion

namespace Cube.Recorder
{
    /// <summary>
    /// Abstract definition of code that can be queued for execution.
    /// </summary>
    public abstract class QueuedCode
    {
        /// <summary>
        /// Gets/sets the Id of the queued code.  This is an arbitrary Id, defined by the host.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets/sets the code text to be executed.  This is a simple copy of the text used in the underlying code object, intended simply for reference.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Adds itself to the try block of a try/catch/finally statement.
        /// </summary>
        /// <param name="tryCatch"></param>
        public abstract void AddToTryStatement(CodeTryCatchFinallyStatement tryCatch);
    }
}

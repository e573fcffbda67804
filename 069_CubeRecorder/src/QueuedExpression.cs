#region Using Directives

using System.CodeDom;

#endregion

namespace Cube.Recorder
{
    /// <summary>
    /// Queued code which is an expression.
    /// </summary>
    public class QueuedExpression : QueuedCode
    {
        /// <summary>
        /// Gets/sets the actual expression which is queued.
        /// </summary>
        public CodeExpression Expression { get; set; }

        /// <summary>
        /// Adds the expression to the try block of a try/catch/finally statement.
        /// </summary>
        /// <param name="tryCatch"></param>
        public override void AddToTryStatement(CodeTryCatchFinallyStatement tryCatch)
        {
            // An expression added to the statement collection is wrapped in an expression
            // statement and appended after any statements already in the try block, so the queue
            // order becomes the execution order.
            tryCatch.TryStatements.Add(Expression);
        }
    }

    /// <summary>
    /// Queued code which is a statement
    /// </summary>
    public class QueuedStatement : QueuedCode
    {
        /// <summary>
        /// Gets/sets the actual statement which is queued.
        /// </summary>
        public CodeStatement Statement { get; set; }

        /// <summary>
        /// Adds the statement to the try block of a try/catch/finally statement.
        /// </summary>
        /// <param name="tryCatch"></param>
        public override void AddToTryStatement(CodeTryCatchFinallyStatement tryCatch)
        {
            // Statements are appended in the order they are added, after anything already in the
            // try block.
            tryCatch.TryStatements.Add(Statement);
        }
    }
}

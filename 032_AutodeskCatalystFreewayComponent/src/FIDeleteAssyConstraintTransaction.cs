using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This Transaction Undoes Deleting an AssemblyConstraint.
    /// </summary>
    internal class FIDeleteAssyConstraintTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Undo and Redo go through the parent component's constraint list and have no null check,
        /// so the constraint must not be null.
        /// </summary>
        private FreewayAssyConstraint mgcAssyConstraint;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <para><b>Warning</b> Creates a pointer that must be disposed.</para>
        /// <param name="gcDocument">The Document Containing the Deleted Constraint.</param>
        /// <param name="gcAssyConstraint">The Assembly Constraint that was Deleted.</param>
        public FIDeleteAssyConstraintTransaction(FreewayDocument gcDocument, FreewayAssyConstraint gcAssyConstraint)
            : base(gcDocument, false)
        {
            try
            {
                this.mgcAssyConstraint = gcAssyConstraint;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            FreewayAssyConstraint assyConstraint = this.mgcAssyConstraint;
            // The same false flag is passed here as in Redo, so the two calls stay symmetrical.
            assyConstraint.ParentComponent.AssyConstraints.AddAssyConstraint(assyConstraint, false);
        }

        public override void Redo()
        {
            FreewayAssyConstraint assyConstraint = this.mgcAssyConstraint;
            assyConstraint.ParentComponent.AssyConstraints.RemoveAssyConstraint(assyConstraint, false);
        }
    }
}

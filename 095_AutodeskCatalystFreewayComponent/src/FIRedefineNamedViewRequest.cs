/*
 * Redefines an existing named view in place and supports undo and redo of that change on a 3D
 * model sheet. Execute snapshots the old view's values into a fresh object, overwrites the old
 * view with the new view's values, and creates a transaction holding the edited view, the source
 * of the new values and the snapshot. Undo and Redo copy the snapshot or the new values back into
 * the edited view, push its camera settings to the active camera and redraw. All three do nothing
 * when the active model sheet is not a ModelSheet3D.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Class for modify named view Request
    /// </summary>
    public class FIRedefineNamedViewRequest : FIModificationRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FIRedefineNamedViewRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, FreewayNamedView newNamedView, FreewayNamedView oldNamedView, bool bForPreview )
            : base( gcDocument, gcComponent, bForPreview )
        {
            mgcNewNamedView = newNamedView;
            mgcOldNamedView = oldNamedView;
        }

        /// <summary>
        /// Disposes resources
        /// </summary>
        protected override void Dispose( bool bDisposing )
        {
            if( bDisposing )
            {
                try
                {
                    // Nothing to clean up
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }

     

        /// <summary>
        /// Execute the request
        /// </summary>
        public override void Execute( ref FreewayStatus status )
        {
            FreewayDocument doc = this.GetFreewayDocument();
            ModelSheet3D modelSheet3D = doc.ActiveModelSheet as ModelSheet3D;
            if( modelSheet3D != null)
            {
                // A separate object with the old name receives a copy of the old values before
                // they are overwritten; without it Undo would have nothing to restore.
                FreewayNamedView oldNamedView = new FreewayNamedView( doc, NamedViewCamera.NamedViewCamera_View, mgcOldNamedView.NamedViewName, false );
                oldNamedView.CopyFrom( mgcOldNamedView );

                // The stored view is changed in place rather than swapped, so the object
                // mgcOldNamedView refers to now carries the new values and is the one Undo and
                // Redo later edit.
                mgcOldNamedView.CopyFrom( mgcNewNamedView );

                new FIRedefineNamedViewTransaction( doc, mgcOldNamedView, mgcNewNamedView,oldNamedView, false );
                // Execute redraws but does not move the active camera; only Undo and Redo call
                // SetCurrentViewCamera.
                doc.Draw();
            }
        }
       
        private FreewayNamedView mgcNewNamedView;
        private FreewayNamedView mgcOldNamedView;
    }

    public class FIRedefineNamedViewTransaction : FIFreewayTransaction
    {
        public FIRedefineNamedViewTransaction( FreewayDocument gcDocument, FreewayNamedView changedNamedView, FreewayNamedView newNamedView, FreewayNamedView oldNamedView, bool bPreview )
            : base( gcDocument, bPreview )
        {
            mgcChangedNamedView = changedNamedView;
            mgcNewNamedView = newNamedView;
            mgcOldNamedView = oldNamedView;
        }

        public override void Undo()
        {
            FreewayDocument doc = ( FreewayDocument )Document;
            ModelSheet3D modelSheet3D = doc.ActiveModelSheet as ModelSheet3D;

            if( modelSheet3D != null )
            {
                // Restoring copies the snapshot back into the same edited object rather than
                // replacing that object anywhere.
                mgcChangedNamedView.CopyFrom( mgcOldNamedView );

                SetCurrentViewCamera( modelSheet3D, mgcChangedNamedView );
                mgcChangedNamedView.SetNamedViewDimensionsVisibility();
                doc.Draw();
            }
        }

        public override void Redo()
        {
           FreewayDocument doc = ( FreewayDocument )Document;
           ModelSheet3D modelSheet3D = doc.ActiveModelSheet as ModelSheet3D;
           if( modelSheet3D != null)
           {     
                mgcChangedNamedView.CopyFrom( mgcNewNamedView );

                SetCurrentViewCamera( modelSheet3D, mgcChangedNamedView );
                mgcChangedNamedView.SetNamedViewDimensionsVisibility();
                doc.Draw();
            }
        }

        /// <summary>
        /// Copies target, position, up vector, height, width and the near and far clip values one
        /// by one from the named view onto the sheet's active camera.
        /// </summary>
        public void SetCurrentViewCamera( ModelSheet3D modelSheet3D, FreewayNamedView namedView )
        {
            Point3d target = namedView.Target;
            modelSheet3D.ActiveCamera.Target = target;

            Point3d position = namedView.Position;
            modelSheet3D.ActiveCamera.Position = position;

            Vector3d up = namedView.Up;
            modelSheet3D.ActiveCamera.Up = up;

            modelSheet3D.ActiveCamera.Height = namedView.Height;
            modelSheet3D.ActiveCamera.Width = namedView.Width;
            modelSheet3D.ActiveCamera.Near = namedView.NearClip;
            modelSheet3D.ActiveCamera.Far = namedView.FarClip;
        }

        private FreewayNamedView mgcChangedNamedView;
        private FreewayNamedView mgcNewNamedView;
        private FreewayNamedView mgcOldNamedView;
    }
}

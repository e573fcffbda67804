/*
 * Deletes a mesh body from the component it belongs to and records the deletion as an undoable
 * step. DeleteMeshBodyRequest holds the body's pathed object until Execute runs. Execute resolves
 * the leaf component from that path, removes the body from the component's MeshBodies, and then
 * builds a MeshBodyDeleteTransaction that holds the same body and component. The deletion and
 * creation transactions mirror each other: deletion undoes by adding the body back and redoes by
 * removing it, and creation does the reverse.
 */
using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;


namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    /// <summary>
    /// This represents a delete request which deletes a mesh body from the document
    /// </summary>
    public class DeleteMeshBodyRequest : BaseComponentRequest
    {
        /// <summary>
        /// Pathed reference to the body to delete; its Object is read as a FreewayMeshBody and its
        /// path locates the owning component.
        /// </summary>
        private PathedObject mBodyObject;
        /// <summary>
        /// This constructor stores the mesh body designated by body for deletion
        /// </summary>
        public DeleteMeshBodyRequest(FreewayDocument fwDoc, PathedObject body)
            : base(fwDoc)
        {
            mBodyObject = body;
        }
        /// <summary>
        /// This removes the mesh body from its component 
        /// and creates the transaction for reverting back
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            FreewayOccurrencePath path = new FreewayOccurrencePath(mBodyObject);
            // The as cast yields null rather than throwing when the pathed object holds some other
            // type.
            FreewayMeshBody bodyToEdit =  mBodyObject.Object as FreewayMeshBody;
            //remove the mesh body
            path.LeafFreewayComponent.MeshBodies.Remove(bodyToEdit);
            // The transaction is built after the removal, so its Redo repeats a step already
            // applied and its Undo returns the body to the same leaf component it was taken from.
            MeshBodyDeleteTransaction MeshDeleteTransaction = new MeshBodyDeleteTransaction(FreewayDocument, bodyToEdit, 
                path.LeafFreewayComponent);
            
            // The request's preview flag is copied onto the transaction after construction,
            // because this transaction's base constructor is always passed false.
            MeshDeleteTransaction.Preview = Preview;
        }

     }
    

    internal class MeshBodyDeleteTransaction : FreewayTransaction
    {

        private FreewayMeshBody mBody;
        private FreewayComponent mComponent;
        public MeshBodyDeleteTransaction(FreewayDocument document, FreewayMeshBody body, FreewayComponent comp) :
             base(document, false)
        {   
            mBody = body;
            mComponent=comp;
        }
        public override uint Size
        {
            get
            {
                return
                        4;
            }
        }

        
        public override void Undo()
        {
           mComponent.MeshBodies.Add(mBody);
        }
        public override void Redo()
        {
            mComponent.MeshBodies.Remove(mBody);
        }

    }


    internal class MeshBodyCreationTransaction : FreewayTransaction
    {  
        private FreewayComponent mComponent;
        private FreewayMeshBody mMeshBody;        
        public MeshBodyCreationTransaction(FreewayComponent component,FreewayMeshBody meshBody,FreewayDocument document, Boolean preview) :
         base(document, preview)
        {
            mComponent = component;
            mMeshBody = meshBody;
        }

        public override void Undo()
        {
            mComponent.MeshBodies.Remove(mMeshBody);
        }

        public override void Redo()
        {
            mComponent.MeshBodies.Add(mMeshBody);
        }

        public override uint Size
        {
            get { return 4;}
        }
    }
}

/*
 * Moves one mesh body into a target component and records the move so it can be reversed. Execute
 * uses the body given through SetRestructBody, or else the first clipboard seed object, and moves
 * it with an intermediate drop position. It then builds a transaction holding the target and seed
 * components. That transaction's Undo moves the body back into the seed component and its Redo
 * moves it into the target again. SetRestructBody has to be called before Execute to override the
 * clipboard choice.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    /// <summary>
    /// Request to replace Component should not be part of the user-visible commands.
    /// A request is needed to be included in implicit request by the SpaceNavigator.
    /// </summary>
    public class ReplaceMeshBodyComponentRequest : Request
    {
        private FreewayComponent mTargetComponent = null;
        private FreewayComponent mSeedComponent = null;
        private FreewayDocument mPastedDocument = null;
        private FreewayMeshBody mRestructMeshBody = null;

        public ReplaceMeshBodyComponentRequest
            (FreewayDocument pastedDoc, FreewayComponent target, FreewayComponent seedComponent) : base(false)
        {
            mTargetComponent    = target;
            mPastedDocument     = pastedDoc;
            mSeedComponent      = seedComponent;
        }


        /// <summary>
        /// The clipboard is read from the pasted document's application each time; the as cast
        /// yields null if that clipboard is not a FreewayClipboard.
        /// </summary>
        private FreewayClipboard FreewayClipboard
        {
            get
            {
                return (mPastedDocument.Application.Clipboard as FreewayClipboard);
            }
        }

        /// <summary>
        /// Set the target mesh body to be restructed
        /// </summary>
        /// <param name="fwyBdy"></param>
        public void SetRestructBody(FreewayMeshBody fwyBdy)
        {
            mRestructMeshBody = fwyBdy;
        }

        public override void Execute(ref FreewayStatus status)
        {
            FreewayMeshBody fwyBody = this.mRestructMeshBody;

            // With no body set, the clipboard must hold at least one seed object; a seed that is
            // not a FreewayMeshBody gives null here through the as cast.
            if (fwyBody == null)
            {
                fwyBody = FreewayClipboard.SeedObjects[0].Object as FreewayMeshBody;
            }

            // The move is done here, before the transaction exists, so the transaction only
            // replays it; its Redo repeats this same call with the same drop position.
            mPastedDocument.MoveMeshBody
                (mTargetComponent, fwyBody, BrowserUtil.DropPointPosition.DROP_POINT_POSITION_INTERMEDIATE, null);

            // Trap replace seed feature into the undo queue
            new ReplaceMeshBodyComponentTransaction(mPastedDocument, mTargetComponent, mSeedComponent, fwyBody);
        }
    } // class ReplaceMeshBodyComponentRequest

    // Transaction ***************************************************************************************
    internal class ReplaceMeshBodyComponentTransaction : FreewayTransaction
    {
        private FreewayComponent mTargetComponent = null;
        private FreewayComponent mSeedComponent = null;
        private FreewayDocument mPastedDocument = null;
        private FreewayMeshBody mFwBody = null;

        /// <summary>
        /// Keeps the pasted document, both components and the moved body, so Undo and Redo can move
        /// the body between the two components without the request.
        /// </summary>
        public ReplaceMeshBodyComponentTransaction(FreewayDocument pastedDoc, 
            FreewayComponent target, FreewayComponent seedComponent, FreewayMeshBody fwBody)
            : base (pastedDoc)
        {
            mTargetComponent = target;
            mPastedDocument = pastedDoc;
            mSeedComponent = seedComponent;
            mFwBody = fwBody;
        }

        public override void Undo()
        {
            // Undo sends the body to the seed component, so that component has to be where the
            // body sat before Execute moved it.
            mPastedDocument.MoveMeshBody
                (mSeedComponent, mFwBody, BrowserUtil.DropPointPosition.DROP_POINT_POSITION_INTERMEDIATE, null);
        }

        public override void Redo()
        {
            mPastedDocument.MoveMeshBody
                (mTargetComponent, mFwBody, BrowserUtil.DropPointPosition.DROP_POINT_POSITION_INTERMEDIATE, null);
        }

        /// <summary>
        /// To insert the transaction, overriden from FreewayTransaction
        /// </summary>
        public override uint Size
        {
            get
            {
                return 100;
            }
        }
    } // class ReplaceMeshBodyComponentTransaction
}

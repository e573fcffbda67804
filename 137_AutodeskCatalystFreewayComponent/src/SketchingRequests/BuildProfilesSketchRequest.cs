/*
 * Rebuilds the profile bodies of a sketch. Execute snapshots the current bodies into a
 * BuildProfilesTransaction, clears them, has FIProfileBuilder regenerate them on the constrained
 * plane, and records the modeling delta states from before and after in an
 * FIASMMultiBodyTransaction for the new bodies. BuildProfilesTransaction keeps the set of bodies
 * not currently in the sketch and swaps it with the sketch's bodies on both undo and redo.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FISketchUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    public class BuildProfilesSketchRequest : SketchingRequest
    {
        SketchCircArc mCircArc;

        public BuildProfilesSketchRequest (SketchRequestData reqData)
            : base(reqData)
        {
        }

        public SketchCircArc CircArc {
            get { return mCircArc; }
        }

        public override void Execute(ref FreewayStatus status)
        {
            Sketch sketch = mRequestData.Sketch;
            if (sketch != null)
            {
                // Delta state is read before anything changes, so the multi-body transaction spans
                // the whole rebuild.
                nint uiDeltaStateBefore = FIModelingUtil.GetDeltaState(this.FreewayDocument);
                // Must be created before Clear, because its constructor copies the sketch's
                // current bodies.
                new BuildProfilesTransaction(this.FreewayDocument, sketch);
                sketch.Bodies.Clear();

                Plane plane = mRequestData.ConstrainedPlane;
                FIProfileBuilder builder = new FIProfileBuilder(sketch, plane);
                builder.UpdateProfileBodies(ref status);

                nint uiDeltaStateAfter = FIModelingUtil.GetDeltaState(this.FreewayDocument);

                List<TagIdType> tagList = new List<TagIdType>();
                List<FreewayBody> bodyList = new List<FreewayBody>();
                // The tag list and body list are filled in the same order, one tag per body.
                foreach (Body body in sketch.Bodies)
                {
                    bodyList.Add(body as FreewayBody);
                    tagList.Add((body as FreewayBody).Tag);
                }

                new FIASMMultiBodyTransaction(this.FreewayDocument.Application.TransactionManager, this.FreewayDocument, tagList,
                                              bodyList, uiDeltaStateBefore, uiDeltaStateAfter,
                                              false, false);
            }
        }
    }

    class BuildProfilesTransaction : FreewayTransaction
    {
        /// <summary>
        /// Holds the bodies not currently in the sketch: the old ones after construction, the
        /// rebuilt ones after an undo.
        /// </summary>
        List<Body> mBodies = null;
        Sketch mSketch = null;
        
        public BuildProfilesTransaction (FreewayDocument document, Sketch sketch)
            : base (document, false)
        {
            mSketch = sketch;
            if (mSketch != null)
            {
                mBodies = new List<Body>(mSketch.Bodies.Count);
                foreach (Body body in mSketch.Bodies)
                {
                    mBodies.Add(body);
                }
            }
        }

        #region Events

        public override void Undo()
        {
            if (mSketch != null)
            {
                // The current bodies are copied first so the sketch's collection is not changed
                // while it is being enumerated.
                List<Body> removeList = new List<Body>(mSketch.Bodies.Count);
                foreach(Body body in mSketch.Bodies)
                {
                    removeList.Add(body);
                }

                foreach (Body body in removeList)
                {
                    mSketch.Bodies.Remove(body);
                }

                foreach (Body body in mBodies)
                {
                    mSketch.Bodies.Add(body);
                }

                // Swap: if the sketch held C and this list held A and B, the sketch now holds A
                // and B and this list holds C.
                mBodies.Clear();
                foreach (Body body in removeList)
                {
                    mBodies.Add(body);
                }
                removeList.Clear();
                mSketch.UpdateGraphics();
            }
        }

        public override void Redo()
        {
            // The swap is its own inverse, so a second call restores the rebuilt bodies.
            Undo();
        }

        public override uint Size
        {
            get
            {
                int num = (mBodies != null) ? mBodies.Count : 0; 
                // 1024 per held body, e.g. three bodies give 3072.
                return (uint)(1024 * num);
            }
        }

        public override void Dispose()
        {
            if (mBodies.Count > 0)
            {
                // The held bodies are those outside the sketch when the transaction is discarded,
                // so they are deleted here.
                FIProfileBuilder.DeleteBodies(mBodies);
            }
            base.Dispose();
        }
        #endregion
    }
}

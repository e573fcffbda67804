/*
 * Transactions that change which sketch is active in the document's 3D creation context, reached
 * through Document cast to FreewayDocument. CreateSketchTransaction adds or removes a sketch from
 * its collection and hides or shows its parent workplane. EditSketchTransaction switches between a
 * previous sketch and a new one. Start and Stop mirror each other: the step that closes a sketch
 * first captures whatever is active into mSketch, and the opposite step makes that captured sketch
 * active again.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    class CreateSketchTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
    {
        private Sketch mSketch = null;

		private Sketches mSketches = null;
		
        /// <summary>
        /// Parent workplane, or null; it is hidden while the sketch exists and shown again once the
        /// sketch is removed.
        /// </summary>
        private FreewayWorkPlane mWorkplane = null;

        public CreateSketchTransaction(FreewayDocument document, Sketches sketches, Sketch sketch, FreewayWorkPlane wp)
            : base(document, false)
		{
            if (sketch != null)
                mSketch = sketch;
			
            mSketches = sketches;
            
            mWorkplane = wp;
        }

        public override void Undo()
        {
			// The sketch is closed before it leaves the collection, and then the active sketch is
			// cleared; Undo needs a non-null sketch from the constructor.
			mSketch.Close();

			bool changeView = mSketch.ChangeView;

			mSketches.Remove(mSketch);

			// Re-show the workplane, if it is the parent geometry.
            if (mWorkplane != null)
                mWorkplane.Visible = true;

            FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch = null;

            base.Document.Draw();
        }

        public override void Redo()
        {
			mSketches.Add(mSketch);

            // The sketch is made active before EditSketch is called on it, the same order the
            // other transactions use.
            FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch = mSketch;

			mSketch.EditSketch();

			mSketch.Grid.Preview = false;

			bool changeView = mSketch.ChangeView;

			// Hide the workplane, if it is the parent geometry.
			if (mWorkplane != null)
                mWorkplane.Visible = false;

            base.Document.Draw();
        }

		public override uint Size
		{
			get
			{
				return 12;
			}
		}

        FreewayDocument FreewayDocument
        {
            get
            {
                // Returns null when Document is not a FreewayDocument, so the callers here need
                // one.
                return Document as FreewayDocument;
            }
        }
    }

    class StartSketchTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
	{
		public StartSketchTransaction(FreewayDocument document, bool bSketchVisible)
			:base(document, false)
		{
			mSketchVisible = bSketchVisible;
		}

        Sketch mSketch;

		bool mSketchVisible = true;

		FreewayDocument FreewayDocument
		{
			get { return (Document as FreewayDocument); }
		}

		private Sketch ActiveSketch
		{
			get { return FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch; }
			set { FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch = value; }
		}

        public override void Undo()
        {
            // Whatever sketch is active now is captured, so Redo reopens that one.
            mSketch = ActiveSketch;

			if (mSketch != null)
			{
				mSketch.Close();


				if (mSketch.ChangeView)
				{
					Camera camera = ActiveSketch.ModelDocument.ActiveModelSheet.ActiveCamera;
					// Without an active camera, Undo returns after closing the sketch, skipping
					// the visibility step and leaving the active sketch set.
					if (camera == null)
						return;
				}

				// A sketch started while hidden is hidden again, so Undo restores its earlier
				// visibility.
				if (!mSketchVisible)
					mSketch.ToggleVisibility();
			}
            ActiveSketch = null;
        }

        public override void Redo()
        {
            // Reactivates the sketch captured by the last Undo; if none was captured, this clears
            // the active sketch.
            ActiveSketch = mSketch;

			if (ActiveSketch != null)
			{
				ActiveSketch.EditSketch();
				ActiveSketch.Grid.Preview = false;

				if (ActiveSketch.ChangeView)
				{
					Camera camera = ActiveSketch.ModelDocument.ActiveModelSheet.ActiveCamera;
				}
			}
        }

		public override uint Size
		{
			get
			{
				return 4;
			}
		}
    }

    class EditSketchTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
	{
        Sketch mSketch;

		Sketch mPreviousSketch;

		bool mSketchVisible = true;

		/// <summary>
		/// Visibility of the previous sketch at construction; only Undo uses the two visibility
		/// flags.
		/// </summary>
		bool mPreviousSketchVisible = true;

        public EditSketchTransaction(FreewayDocument document, Sketch newSketch, bool bSketchVisible, Sketch previousSketch)
            : base(document, false)
        {
            mSketch = newSketch;

			mPreviousSketch = previousSketch;

			mSketchVisible = bSketchVisible;

			if (mPreviousSketch != null)
				mPreviousSketchVisible = previousSketch.FreewayObjectVisible;
        }

		FreewayDocument FreewayDocument
        {
            get { return (Document as FreewayDocument); }
        }

        Sketch ActiveSketch
        {
            get { return FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch; }
            set { FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch = value; }
        }

        public override void Undo()
        {
            // Undo closes the new sketch and reopens the previous one; Redo swaps the two
            // arguments.
            ActivateSketch(mSketch, mPreviousSketch);

			if (mPreviousSketch != null && !mPreviousSketchVisible)
				mPreviousSketch.ToggleVisibility();

            if (mSketch != null && !mSketchVisible)
                mSketch.ToggleVisibility();
        }

        public override void Redo()
        {
            ActivateSketch(mPreviousSketch, mSketch);
        }

        private void ActivateSketch(Sketch sketchToClose, Sketch sketchToEdit)
        {
			//Close currently active sketch
			if (sketchToClose != null)
			{
                sketchToClose.Close();


				// The camera check applies only when no sketch is to be opened; in that case a
				// missing camera returns before the active sketch is touched.
				if (sketchToClose.ChangeView && sketchToEdit == null)
				{
					Camera camera = sketchToClose.ModelDocument.ActiveModelSheet.ActiveCamera;
					if (camera == null)
						return;
				}
			}

			//Set new sketch as active
			ActiveSketch = null;

			// The active sketch has just been cleared, so with a null sketchToEdit the context
			// ends with no active sketch.
			if (sketchToEdit != null)
			{
				ActiveSketch = sketchToEdit;

				ActiveSketch.EditSketch();

				ActiveSketch.Grid.Preview = false;
				if (ActiveSketch.ChangeView)
				{
					Camera camera = sketchToEdit.ModelDocument.ActiveModelSheet.ActiveCamera;
				}
			}
        }

		public override uint Size
		{
			get
			{
				return 4;
			}
		}
    }

    class StopSketchTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
    {
		public StopSketchTransaction(FreewayDocument document, Sketch sketch)
			:base(document, false)
		{
            // Undo uses this sketch only until Redo runs, since Redo overwrites it with the sketch
            // active at that time.
            mSketch = sketch;
		}

		Sketch mSketch;

		FreewayDocument FreewayDocument
		{
			get { return (Document as FreewayDocument); }
		}

		private Sketch ActiveSketch
		{
			get { return FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch; }
			set { FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch = value; }
		}

        public override void Undo()
        {
            ActiveSketch = mSketch;

			if (ActiveSketch != null)
			{
				ActiveSketch.EditSketch();

				ActiveSketch.Grid.Preview = false;
				if (ActiveSketch.ChangeView)
				{
					Camera camera = ActiveSketch.ModelDocument.ActiveModelSheet.ActiveCamera;
				}
			}
        }

        public override void Redo()
        {
            // Captures the active sketch so that a later Undo reopens exactly the sketch this step
            // closes.
            mSketch = ActiveSketch;

			if (mSketch != null)
            {
				mSketch.Close();

				if (mSketch.ChangeView)
				{
					Camera camera = ActiveSketch.ModelDocument.ActiveModelSheet.ActiveCamera;
					if (camera == null)
						return;
				}
            }
            ActiveSketch = null;
        }

		public override uint Size
		{
			get
			{
				return 4;
			}
		}
	}
}

/*
 * Lets the user pick faces, edges, driving dimensions or work planes, and turns each selected face
 * or work plane into an annotation plane request on the active document.
 * FreewayAnnotationPlaneCommand creates AnnotationPlaneCmdInteractor, which sets up one selection
 * state whose filter matches the criteria used for context invocation. On Accept or Reject, the
 * interactor commits the step, clears the selection, marks the active annotation plane as being
 * created and refreshes its display. ExecuteRequest, only on non-preview runs, sends one
 * FIAnnotationPlaneRequest per selected face (by occurrence path and face ID) or work plane (by
 * its bounded plane). OnEnd clears the creating flag on every annotation plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.UI.AnnotationCommands.Properties;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.SelectionPointFilter;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.Framework.PayloadsSurface;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayPart.Models;
using Autodesk.Catalyst.Freeway.Components.Freeway2DSheet.Models;
using Autodesk.Catalyst.Freeway.Components.Freeway3DModel.Models;
using Autodesk.Catalyst.Freeway.Components.Freeway3DSketch.Models;
using Autodesk.Catalyst.Components.AnnotationCreation.Models;
using Autodesk.Catalyst.Components.Framework.Objects.Graphics;
using Autodesk.Catalyst.Components.Geometry.Objects;
using Autodesk.Catalyst.Components.Core.Model;
using Autodesk.Catalyst.Components.Core.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;


using Selection = Autodesk.Catalyst.Components.Selection;
using Autodesk.Catalyst.Freeway.Components.Freeway3DModel.PayloadsSurface;
using Autodesk.Catalyst.Freeway.Components.FIAnnotationRequests;
using Autodesk.Catalyst.Freeway.Components.FIRequests;


namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
	/// <summary>
	/// Interactor that collects the selection and issues annotation plane requests for the command
	/// below.
	/// </summary>
	internal class AnnotationPlaneCmdInteractor : FreewayHUDCmdInteractor
	{
        /// <summary>
        /// Both fields are taken from Application.ActiveDocument at construction, not from the
        /// document argument.
        /// </summary>
        private FreewayDocument mActiveDocument;
        private FreewayComponent mRootComponent;

		public AnnotationPlaneCmdInteractor(Autodesk.Catalyst.Components.Framework.Objects.Application application, FreewayDocument document,
			Command command)
			: base(application, document, command)
		{
            mActiveDocument = Application.ActiveDocument as FreewayDocument; ;
            // The root component is read straight from the cast result, so construction relies on
            // the active document being a FreewayDocument.
            mRootComponent = mActiveDocument.RootComponent;
		}

		/// <summary>
		/// Static, so the command can report the same criteria without creating an interactor; the
		/// filter flags here must stay in step with those set in CreateCommandStates.
		/// </summary>
		internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
		{
			List<SelectionStateInfo> selectionStateInfo = new List<SelectionStateInfo>();
			SelectionCommandState.SelectionCmdStateFilter filter = SelectionCommandState.SelectionCmdStateFilter.TangentEdge 
				| SelectionCommandState.SelectionCmdStateFilter.NonTangentEdge |
				SelectionCommandState.SelectionCmdStateFilter.DrivingDimension | 
				SelectionCommandState.SelectionCmdStateFilter.WorkPlaneFace;
			
			
			selectionStateInfo.Add(new SelectionStateInfo(filter, true));
			return selectionStateInfo;
		}

		public override void OnBegin()
		{
			// Apply is made available before the base begin logic runs.
			ReadyForApply(true);
            base.OnBegin();
            
			
		}

        

		public override void OnEnd(Interactor.ReasonsForEnding reason)
		{
			base.OnEnd(reason);

            // Whatever the ending reason, every annotation plane drops its creating flag and
            // refreshes its display node, so no plane is left shown as in creation.
            foreach (FreewayAnnotationPlane plane in mRootComponent.AnnotationPlanes)
            {
                plane.IsCreating = false;
                plane.UpdateAnnotationPlaneDisplayNode();
            }

		}

		protected override void CreateCommandStates()
		{
			// The only command state added here; GetSelectionCommandState later finds it by type.
			SelectionCommandState selectionCommandState = new SelectionCommandState(Application, this, "NonTangentEdgeSelSet", true);
			selectionCommandState.SetSelectionCmdStateFilter((SelectionCommandState.SelectionCmdStateFilter)
				SelectionCommandState.SelectionCmdStateFilter.TangentEdge | 
				SelectionCommandState.SelectionCmdStateFilter.NonTangentEdge |
				SelectionCommandState.SelectionCmdStateFilter.DrivingDimension | 
				SelectionCommandState.SelectionCmdStateFilter.WorkPlaneFace);
			selectionCommandState.Prompt = AnnotationCommandsRes.IDS_Annotation_Command_Prompt;
			AddCommandState(selectionCommandState);
		}

		public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
		{
			SelectionCommandStateEventArgs selectionCommandStateEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;

			if (selectionCommandStateEventArgs != null)
			{
				SelectionSet selectionSet = selectionCommandStateEventArgs.mSelectionSet;

                switch (selectionCommandStateEventArgs.mSelectionStateContext)
                {
                    // Reject and Accept follow the same path.
                    case SelectionCommandStateEventArgs.SelectionStateContext.Reject:
                    case SelectionCommandStateEventArgs.SelectionStateContext.Accept:
                        if (GetSelectionCommandState() != null)
                        {
                            // CommitStep runs before the selection set is cleared.
                            CommitStep();
                            selectionSet.Clear();

                            // The active annotation plane is used without a null check and is
                            // flagged as being created so its display node reflects that.
                            FreewayAnnotationPlane freewayAnnotationPlane = mRootComponent.AnnotationPlanes.ActiveAnnotationPlane;
                            freewayAnnotationPlane.IsCreating = true;
                            freewayAnnotationPlane.UpdateAnnotationPlaneDisplayNode();
                            // This event does not trigger a preview.
                            cmdEventArgs.eventTriggersPreview = false;
                            ReadyForApply(true);
                        }
                        break;
                    // PreSelect is ignored, but Document.Draw below still runs for every event,
                    // including arguments that are not selection events.
                    case SelectionCommandStateEventArgs.SelectionStateContext.PreSelect:
                        break;
                }
			}

			Document.Draw();
		}

		protected override bool ValidateInputsForRequest(bool preview)
		{
			// Always true, so validation never blocks a request.
			return true;
		}

		private SelectionCommandState GetSelectionCommandState()
		{
			// Returns the first SelectionCommandState in mCommandStates, or null if there is none.
			foreach (FreewayCommandState state in mCommandStates)
			{
				if (state is SelectionCommandState)
				{
					return state as SelectionCommandState;
				}
			}

			return null;
		}

        /// <summary>
        /// Executes the AnnotationPlane request for each selected face or workplane.
        /// </summary>
        /// <param name="preview"></param>
        /// <param name="status"></param>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
		{
			// Preview runs issue nothing; only the final run sends requests.
			if (!preview)
			{


                SelectionCommandState selectionCommandState = GetSelectionCommandState();

                // An empty selection sends no requests.
                if (selectionCommandState.GetSelectionSet().Count != 0)
                {
                    foreach (PathedObject pathedObject in selectionCommandState.GetSelectionSet())
                    {
                        // A face is checked first, then a work plane; an object that is neither is
                        // skipped.
                        Face selectedFace = pathedObject.Object as Face;

                        WorkPlane selectedWorkplane = pathedObject.Object as WorkPlane;

                        // The occurrence path is built for every object but is only used by the
                        // face request.
                        FreewayOccurrencePath OccurrencePath = new FreewayOccurrencePath(pathedObject);
                        if (selectedFace != null)
                        {
                            //
                            // Process the face that is selected
                            //
                            Body parentBody = selectedFace.Payload.Body;
                            // The face ID from the provider information identifies the face,
                            // together with the occurrence path.
                            FreewayProviderInformationForFace freewayFaceInformation = selectedFace.ProviderInformation as FreewayProviderInformationForFace;

                            FIAnnotationPlaneRequest fiAnnotationPlaneRequest = new FIAnnotationPlaneRequest(mActiveDocument, mRootComponent, OccurrencePath, freewayFaceInformation.mFaceID, false);
                            // The same status is passed to every request in the loop, and the
                            // document is redrawn after each one.
                            mActiveDocument.ProcessChangeRequest(fiAnnotationPlaneRequest, ref status);
                            mActiveDocument.Draw();
                        }
                        else if (selectedWorkplane != null)
                        {
                            BoundedPlane newPlane = selectedWorkplane.Location;
                            //
                            // Process the workplane face that is selected
                            //
                            FIAnnotationPlaneRequest fiAnnotationPlaneRequest = new FIAnnotationPlaneRequest(mActiveDocument, mRootComponent, newPlane, false);
                            mActiveDocument.ProcessChangeRequest(fiAnnotationPlaneRequest, ref status);
                            mActiveDocument.Draw();
                        }
                    }



                    
                }


			}
		}



	}






	/// <summary>
	/// System Command to define the annotation plane from a selected face or workplane
	/// </summary>
	public class FreewayAnnotationPlaneCommand : FreewayCommand
	{
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="application"></param>
		public FreewayAnnotationPlaneCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
			: base(application)
		{ }


		/// <summary>
		/// Destructor
		/// </summary>
		~FreewayAnnotationPlaneCommand()
		{
		}



		/// <summary>
		/// Unique Identifier string for the command
		/// </summary>
		public override string UniqueIdentifier
		{
			get
			{
                return Freeway.Components.FreewayInterfaces.Names.Commands.AnnotationPlaneCommand;
			}
		}

		protected override FreewayCmdInteractor CreateCommandInteractor()
		{
			// The interactor is handed the active document cast to FreewayDocument.
			return new AnnotationPlaneCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
		}

		protected override void SetCommandType()
		{
            mCommandType = CommandType.SingleInvocationCommand;
		}

		protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
		{
			// Delegates to the interactor's static method, so context invocation uses the same
			// filter as the selection state.
			return AnnotationPlaneCmdInteractor.GetSelectionCriteriaForContextInvocation();
		}

        public override bool Enabled
        {
            // Example: a FreewayDocument whose Sheet3D creation context has an active sketch
            // returns false; otherwise the answer comes from the base class.
            get
            {
                if (Application.ActiveDocument != null)
                {
                    FreewayDocument activeDoc;

                    activeDoc = Application.ActiveDocument as FreewayDocument;

                    if (activeDoc != null)
                    {
                        // No 2D Sketch mode command
                        if (activeDoc.Sheet3D != null)
                        {
                            if (activeDoc.Sheet3D.Freeway3DCreationContext != null)
                            {
                                if (activeDoc.Sheet3D.Freeway3DCreationContext.ActiveSketch != null)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                return (base.Enabled);
            }
        }
    }
}

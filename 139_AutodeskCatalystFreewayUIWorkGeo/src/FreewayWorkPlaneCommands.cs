/*
 * Defines two selection-driven work geometry commands: a work plane from three points and a work
 * point from three faces or planes. Each public command class builds its interactor for the active
 * document, reports its identifier, and takes its context-invocation criteria from the
 * interactor's static method. Each interactor registers one selection state that needs three picks
 * and sorts the selection into per-kind lists of pathed objects in FillFeatureData. It then calls
 * ApplyAndEndCommand, checks the list totals in ValidateInputsForRequest and sends one change
 * request in ExecuteRequest. Neither interactor offers a preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FIWorkGeometryRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utility;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
   public class FreewayThreePointsWorkPlaneCommand : FreewayWorkPlaneCommand 
   {
      public FreewayThreePointsWorkPlaneCommand( Catalyst.Components.Framework.Objects.Application application ) : base(application)
	   {
	   }	   
	   
      /// <summary>
      /// The active document is cast with as, so a document that is not a FreewayDocument reaches
      /// the interactor as null.
      /// </summary>
      protected override FreewayCmdInteractor CreateCommandInteractor()
      {
         ThreePointsWorkPlaneCmdInteractor icmdinteractor = new ThreePointsWorkPlaneCmdInteractor(
            this.Application, 
            this.Application.ActiveDocument as FreewayDocument,
            this) ;

         return icmdinteractor ;            
      }
		
		public override string UniqueIdentifier
		{
			get
			{
				return Components.FreewayInterfaces.Names.Commands.ThreePointsWorkPlaneCommand;
			}
		}

      protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return ThreePointsWorkPlaneCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
   }

   /// <summary>
   /// Turns a selection of at least three point-like objects into a three-point work plane request.
   /// Points are passed as pathed selection entries grouped by kind, not as coordinates.
   /// </summary>
   internal class ThreePointsWorkPlaneCmdInteractor : WorkPlaneCmdInteractor  
	{
        /// <summary>
        /// Each of the three lists keeps every matching selection entry in selection order, with no
        /// cap. The request receives all three lists together.
        /// </summary>
        private List<PathedObject > mWorkPoints = new List<PathedObject >();
        private List<PathedObject > mSketchPoints = new List<PathedObject >();
        private List<PathedObject > mVertexPoints = new List<PathedObject >();

        public ThreePointsWorkPlaneCmdInteractor(        
			Catalyst.Components.Framework.Objects.Application app,
			FreewayDocument doc, 
            Catalyst.Components.Framework.Objects.Command cmd) : base ( app, doc, cmd)
        {
		}

        /// <summary>
        /// For context-menu invocation only point-like kinds are allowed: work points, sketch
        /// points and vertices.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> listSSI = new List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter stateFilter =
                SelectionCommandState.SelectionCmdStateFilter.scsWorkPoint |
                SelectionCommandState.SelectionCmdStateFilter.scsSketchPoint |
                SelectionCommandState.SelectionCmdStateFilter.scsVertex ;

            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter =
                SelectionCommandState.SelectionCmdStateBodyTypeFilter.scsNothing;

            listSSI.Add(new SelectionStateInfo(stateFilter, bodyTypeFilter, true));

            return listSSI;
        }

        public override void FillFeatureData(Catalyst.Components.Framework.Objects.SelectionSet selSet)
        {           
         // All three lists are cleared on every call, so a selection of two or fewer items leaves
         // them empty.
         FreewaySelectionSet freeSelSet = selSet as FreewaySelectionSet;
            mWorkPoints.Clear();
            mSketchPoints.Clear();
            mVertexPoints.Clear();
            if (selSet.Count > 2)
            {
                for (int index = 0; index < selSet.Count; ++index)
                {
                    // The base types WorkPoint, SketchPoint and Vertex are tested, not the
                    // Freeway-specific ones. Each test is separate, so one object could land in
                    // more than one list if it matched more than one type.
                    WorkPoint sWorkPoint = freeSelSet[index].Object as WorkPoint;
                    if (sWorkPoint != null)
                    {
                        mWorkPoints.Add(freeSelSet[index]);
                    }

                    SketchPoint sSketchPoint = freeSelSet[index].Object as SketchPoint;
                    if (sSketchPoint != null)
                    {
                        mSketchPoints.Add(freeSelSet[index]);
                    }

                    // Selected kinds such as faces or sketch arcs match none of the three tests
                    // and are not collected. They still count toward selSet.Count, though.
                    Vertex vp = freeSelSet[index].Object as Vertex;
                    if (vp != null)
                    {
                        mVertexPoints.Add(freeSelSet[index]);
                    }
                }
            }
        }

        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {           
            SelectionCommandStateEventArgs selCmdArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (selCmdArgs != null)
            {
                Catalyst.Components.Framework.Objects.SelectionSet selSet = selCmdArgs.mSelectionSet;
                switch(selCmdArgs.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.scsDone:
                    case SelectionCommandStateEventArgs.SelectionStateContext.scsCMActivation:
                        // The event is acted on only with three or more items. For example, [work
                        // point, work point, face] passes this check, but the lists total two, so
                        // ValidateInputsForRequest fails.
                        if (selSet.Count > 2)
                        {
                            FillFeatureData(selSet);
                            ApplyAndEndCommand();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.scsMinimumForSelCmdAchieved:
                        // Same threshold as the branch above, written as a lower bound, because
                        // the state's minimum is three.
                        if (selSet.Count < 3)
                            return;
                        else
                        {
                            FillFeatureData(selSet);
                            ApplyAndEndCommand();
                        }
                        break;
                }                               
            }
        }

        /// <summary>
        /// Returns the first SelectionCommandState among the registered states, or null if none was
        /// added.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState()
        {
            foreach (FreewayCommandState cs in mCommandStates)
            {
                if (cs is SelectionCommandState)
                {
                    return (SelectionCommandState)cs;
                }
            }
            return null;
        }

        protected override void CreateCommandStates()
        {
            // One multi-select state named "WpSelSet" collects all three points.
            SelectionCommandState selStateForWorkPointSelection = new SelectionCommandState(
                Application,
                this ,
                "WpSelSet",
                true);

            selStateForWorkPointSelection.Prompt = Properties.WorkGeometryCommandsRes.THREEPT_WP_PROMPT_IDS;

            // The interactive filter is wider than the context-invocation one and also admits
            // faces, sketch arcs and circular work edges. FillFeatureData keeps only work points,
            // sketch points and vertices from these.
            SelectionCommandState.SelectionCmdStateFilter stateFilter =
                SelectionCommandState.SelectionCmdStateFilter.scsWorkPoint |
                SelectionCommandState.SelectionCmdStateFilter.scsFace |
                SelectionCommandState.SelectionCmdStateFilter.scsSketchArc |
                SelectionCommandState.SelectionCmdStateFilter.scsSketchPoint |
                SelectionCommandState.SelectionCmdStateFilter.scsVertex |
                SelectionCommandState.SelectionCmdStateFilter.scsWorkCircularEdge ;
           
            selStateForWorkPointSelection.SetSelectionCmdStateFilter(stateFilter);            
            selStateForWorkPointSelection.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.scsNothing);
            selStateForWorkPointSelection.MultiSelection = true;
            
            // Three picks are needed before the selection counts as sufficient, matching the count
            // checks in the event sink.
            selStateForWorkPointSelection.MinSelectionNumForCommand = 3;
             
            AddCommandState(selStateForWorkPointSelection);

        }
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Preview is never offered. A real run needs more than two collected points across all
            // kinds; for example, one work point, one sketch point and one vertex total three and
            // pass.
            if (preview)
            {
                return false;
            }
            return (mWorkPoints.Count + mSketchPoints.Count + mVertexPoints.Count) > 2;
        }
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            // Only a real run submits the request, on the active component, and the document
            // reports its outcome through status.
            if (!preview)
            {
                FreewayDocument freeDoc = Document as FreewayDocument;
                freeDoc.ProcessChangeRequest(new FIThreePointsWorkPlaneRequest(
                    freeDoc,
                    freeDoc.ActiveComponent as FreewayComponent,
                    mWorkPoints,
                    mSketchPoints,
                    mVertexPoints),
                    ref status);
            }
        }
     	}

   /// <summary>
   /// Work point command built from three faces or work planes. It only creates its interactor and
   /// supplies its identifier and context criteria.
   /// </summary>
   public class FreewayThreePlanesWorkPointCommand : FreewayWorkPointCommand
	{		
		public FreewayThreePlanesWorkPointCommand(Catalyst.Components.Framework.Objects.Application application) : base(application)
	   {
	   }

		/// <summary>
		/// The active document is cast with as, so a non-FreewayDocument reaches the interactor as
		/// null.
		/// </summary>
		protected override FreewayCmdInteractor CreateCommandInteractor()
      {
         ThreePlanesWorkPointCmdInteractor icmdinteractor = new ThreePlanesWorkPointCmdInteractor(
            this.Application, 
            this.Application.ActiveDocument as FreewayDocument,
            this) ;

         return icmdinteractor ;            
      }
		
		public override string UniqueIdentifier
		{
			get
			{		
				return Components.FreewayInterfaces.Names.Commands.ThreePlanesWorkPointCommand;			
			}
		}

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return ThreePlanesWorkPointCmdInteractor.GetSelectionCriteriaForContextInvocation();            
        }
	}
   /// <summary>
   /// Collects faces and work planes from one selection and submits them as a three-planes work
   /// point request.
   /// </summary>
   internal class ThreePlanesWorkPointCmdInteractor : WorkPointCmdInteractor 
   {
      /// <summary>
      /// Faces and work planes are kept in separate lists of pathed selection entries in selection
      /// order. The request receives both.
      /// </summary>
      private List<PathedObject> mFaces = new List<PathedObject>();
      private List<PathedObject> mPlanes = new List<PathedObject>();

      public ThreePlanesWorkPointCmdInteractor(
      Catalyst.Components.Framework.Objects.Application app,
      FreewayDocument doc, 
            Catalyst.Components.Framework.Objects.Command cmd) : base ( app, doc, cmd)
      {
      }

      /// <summary>
      /// Context invocation accepts faces, work planes and work faces, the same kinds as the
      /// interactive filter in CreateCommandStates.
      /// </summary>
      internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
		{
         List<SelectionStateInfo> listSSI = new List<SelectionStateInfo>();

         SelectionCommandState.SelectionCmdStateFilter stateFilter =
            SelectionCommandState.SelectionCmdStateFilter.scsFace |
            SelectionCommandState.SelectionCmdStateFilter.scsWorkPlane | 
            SelectionCommandState.SelectionCmdStateFilter.scsWorkFace;                           
           
         SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter =
            SelectionCommandState.SelectionCmdStateBodyTypeFilter.scsNothing;

         listSSI.Add(new SelectionStateInfo(stateFilter, bodyTypeFilter, true));

         return listSSI;
      }

      public override void FillFeatureData(Catalyst.Components.Framework.Objects.SelectionSet selSet)
        {           
            // Both lists are cleared first, so a selection of two or fewer items leaves them
            // empty.
            FreewaySelectionSet freeSelSet = selSet as FreewaySelectionSet;
            mFaces.Clear();
            mPlanes.Clear();
            if (selSet.Count > 2)
            {
                foreach(PathedObject sel in freeSelSet)
                {
                    // The else-if means an object placed in mFaces is never also added to mPlanes.
                    // Objects that are neither FreewayFace nor FreewayWorkPlane are skipped.
                    if (sel.Object is FreewayFace)
                    {
                        mFaces.Add(sel);
                    }
                    else if (sel.Object is FreewayWorkPlane)
                    {
                        mPlanes.Add(sel);
                    }
                }
            }
        }

        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {           
            SelectionCommandStateEventArgs selCmdArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (selCmdArgs != null)
            {
                Catalyst.Components.Framework.Objects.SelectionSet selSet = selCmdArgs.mSelectionSet;
                switch(selCmdArgs.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.scsDone:
                    case SelectionCommandStateEventArgs.SelectionStateContext.scsCMActivation:
                        // The event is acted on only with three or more selected items, whatever
                        // their kinds.
                        if (selSet.Count > 2)
                        {
                            FillFeatureData(selSet);
                            ApplyAndEndCommand();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.scsMinimumForSelCmdAchieved:
                        // Same threshold as above, written as a lower bound that matches the
                        // state's minimum of three.
                        if (selSet.Count < 3)
                            return;
                        else
                        {
                            FillFeatureData(selSet);
                            ApplyAndEndCommand();
                        }
                        break;
                }                               
            }
        }
        /// <summary>
        /// Returns the first SelectionCommandState among the registered states, or null if there is
        /// none.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState()
        {
            foreach (FreewayCommandState cs in mCommandStates)
            {
                if (cs is SelectionCommandState)
                {
                    return (SelectionCommandState)cs;
                }
            }
            return null;
        }

      protected override void CreateCommandStates()
      {
         // One state named "FaceSelSet" collects all three surfaces. Its filter allows faces, work
         // planes and work faces.
         SelectionCommandState selStateAxis = new SelectionCommandState(
            Application,
            this,
            "FaceSelSet",
            true);

				selStateAxis.Prompt = Properties.WorkGeometryCommandsRes.THREEPL_WPT_PROMPT_IDS;

				SelectionCommandState.SelectionCmdStateFilter stateFilter =
					SelectionCommandState.SelectionCmdStateFilter.scsFace |
					SelectionCommandState.SelectionCmdStateFilter.scsWorkPlane |
					SelectionCommandState.SelectionCmdStateFilter.scsWorkFace;

				selStateAxis.SetSelectionCmdStateFilter(stateFilter);

				selStateAxis.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.scsNothing);
				// Three picks are needed before the selection counts as sufficient, matching the
				// event sink's checks.
				selStateAxis.MinSelectionNumForCommand = 3;

				AddCommandState(selStateAxis);
      }
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Preview is never offered. A real run needs more than two collected surfaces; for
            // example, two faces and one work plane total three and pass.
            if (preview)
            {
                return false;
            }
            return (mFaces.Count + mPlanes.Count)> 2;
        }
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            // Only a real run submits the request, on the active component, with the outcome
            // written to status.
            if (!preview)
            {
                FreewayDocument freeDoc = Document as FreewayDocument;
                freeDoc.ProcessChangeRequest(new FIThreePlanesWorkPointRequest(
                    freeDoc,
                    freeDoc.ActiveComponent as FreewayComponent,
                    mFaces,
                    mPlanes),
                    ref status);
            }
        }
    }    
}

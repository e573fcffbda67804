/*
 * Builds a work axis request from one face or work plane and one point. The command class only
 * names itself and creates NormalAxisPointWorkAxisCmdInteractor for the active document. The
 * interactor registers one multi-select state and answers its selection events by calling
 * FillFeatureData, which keeps the first face-like pick and the first point-like pick, and then
 * applying the command. ExecuteRequest passes the two lists to an FINormalToFaceWorkAxisRequest on
 * the active component. Both lists are instance state rebuilt on every fill, so a fill must come
 * before validation or execution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utility;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
   internal class FreewayNormalAxisPointWorkAxisCommand : FreewayWorkAxisCommand
	{
		public FreewayNormalAxisPointWorkAxisCommand(Catalyst.Components.Framework.Objects.Application application) : base(application)
	   {
	   }

        /// <summary>
        /// As in the other commands here, a non-FreewayDocument active document reaches the
        /// interactor as null.
        /// </summary>
        protected override FreewayCmdInteractor CreateCommandInteractor()
      {
         NormalAxisPointWorkAxisCmdInteractor icmdinteractor = new NormalAxisPointWorkAxisCmdInteractor(
            this.Application, 
            this.Application.ActiveDocument as FreewayDocument,
            this) ;

         return icmdinteractor ;            
      }
		
		public override string UniqueIdentifier
		{
			get
			{
				return Components.FreewayInterfaces.Names.Commands.NormalAxisPointWorkAxisCommand;
			}
		}
	}
    /// <summary>
    /// Collects one target surface and one point from a single selection, then submits them as one
    /// request with no preview.
    /// </summary>
    internal class NormalAxisPointWorkAxisCmdInteractor : WorkAxisCmdInteractor
    {
        /// <summary>
        /// Holds at most one entry: the first FreewayFace or WorkPlane in selection order, kept as
        /// its pathed selection entry rather than as geometry.
        /// </summary>
        private List<PathedObject> mFaces = new List<PathedObject>();
        /// <summary>
        /// Holds at most one position, already in document coordinates. It comes from the first
        /// work point, vertex or sketch point, whichever appears first in the selection.
        /// </summary>
        private List<Point3d> mPoints = new List<Point3d>();

        public NormalAxisPointWorkAxisCmdInteractor(         
			Catalyst.Components.Framework.Objects.Application app,
			FreewayDocument doc, 
            Catalyst.Components.Framework.Objects.Command cmd) : base ( app, doc, cmd)
        {
		}
        /// <summary>
        /// Used when the command is started from a context menu. It accepts faces, work points and
        /// work planes with no body-type restriction, a narrower set than the interactive filter in
        /// CreateCommandStates.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> listSSI = new List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter stateFilter =
               SelectionCommandState.SelectionCmdStateFilter.scsFace |
               SelectionCommandState.SelectionCmdStateFilter.scsWorkPoint |
               SelectionCommandState.SelectionCmdStateFilter.scsWorkPlane;

            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter =
               SelectionCommandState.SelectionCmdStateBodyTypeFilter.scsNothing;

            listSSI.Add(new SelectionStateInfo(stateFilter, bodyTypeFilter, true));

            return listSSI;
        }

		protected override void CreateCommandStates()
      {
         // One state gathers every pick. Faces and points are told apart later by type in
         // FillFeatureData, not by separate states.
         SelectionCommandState selStateAxis = new SelectionCommandState(
            Application,
            this, 
            "FacePointSelSet",
            true);

				selStateAxis.Prompt = Properties.WorkGeometryCommandsRes.NORMPOINT_WA_PROMPT_IDS;

				SelectionCommandState.SelectionCmdStateFilter stateFilter =
					SelectionCommandState.SelectionCmdStateFilter.scsFace |
					SelectionCommandState.SelectionCmdStateFilter.scsWorkPoint |
					SelectionCommandState.SelectionCmdStateFilter.scsSketchPoint |
					SelectionCommandState.SelectionCmdStateFilter.scsWorkPlane|
					SelectionCommandState.SelectionCmdStateFilter.scsVertex |
					SelectionCommandState.SelectionCmdStateFilter.scsWorkFace |
					SelectionCommandState.SelectionCmdStateFilter.scsWorkCircularEdge;
					

            selStateAxis.SetSelectionCmdStateFilter(stateFilter);

				selStateAxis.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.scsNothing);
				selStateAxis.MultiSelection = true;
				
				// With multi-selection on, the state needs two picks before it counts as enough
				// for the command.
				selStateAxis.MinSelectionNumForCommand = 2;
             
            AddCommandState(selStateAxis);

      }        

        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {           
            // Events of other types fail this cast and are ignored.
            SelectionCommandStateEventArgs selCmdArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (selCmdArgs != null)
            {
                Catalyst.Components.Framework.Objects.SelectionSet selSet = selCmdArgs.mSelectionSet;
                switch(selCmdArgs.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.scsDone:
                    case SelectionCommandStateEventArgs.SelectionStateContext.scsCMActivation:
                        // One pick cannot supply both a target and a point, so the event is
                        // dropped and selection continues.
                        if (selSet.Count > 1)
                        {
                            FillFeatureData(selSet);
                            // The command only ends when both kinds were found. For example,
                            // selecting two faces leaves mPoints empty, so nothing is applied and
                            // the user can keep picking.
                            if (mPoints.Count > 0 && mFaces.Count > 0)
                            {
                                ApplyAndEndCommand();
                            }                            
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.scsMinimumForSelCmdAchieved:
                        // Unlike the branch above, this one applies whenever anything is selected.
                        // With exactly one pick, FillFeatureData leaves both lists empty, and
                        // ValidateInputsForRequest then returns false.
                        if (selSet.Count < 1)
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

        public override void FillFeatureData(Catalyst.Components.Framework.Objects.SelectionSet selSet)
        {           
            // Both lists are cleared first, so the result reflects only the current selection. A
            // selection of fewer than two items therefore leaves them empty.
            FreewaySelectionSet freeSelSet = selSet as FreewaySelectionSet;
            mFaces.Clear();
            mPoints.Clear();
            if (selSet.Count > 1)
            {
                for (int index = 0; index < selSet.Count; ++index)
                {
                    // Each cast yields null unless the selected object is of that type, so the
                    // checks below run independently for every item.
                    FreewayFace sFace = freeSelSet[index].Object as FreewayFace;
                    FreewayWorkPoint sWorkPoint = freeSelSet[index].Object as FreewayWorkPoint;
                    FreewayVertex sVertex = freeSelSet[index].Object as FreewayVertex;
                    SketchPoint sSketchPoint = freeSelSet[index].Object as SketchPoint; 
                    WorkPlane sWorkPlane = freeSelSet[index].Object as WorkPlane; 
                    
                    if (sFace != null)
                    {
                        // The first match wins. For example, a selection of [face A, work point P,
                        // face B] gives mFaces = [A] and mPoints = [P.Location], and B is skipped.
                        if (mFaces.Count < 1)
                        {
                            mFaces.Add(freeSelSet[index]);
                        }
                    }

                    if (sWorkPoint != null)
                    {
                        if (mPoints.Count < 1)
                        {
                            mPoints.Add(sWorkPoint.Location);
                        }
                    }

                    if (sVertex != null)
                    {
                        if (mPoints.Count < 1)
                        {
                            FreewayProviderInformationForVertex fpiVP = sVertex.ProviderInformation as FreewayProviderInformationForVertex;
                            // The vertex position is looked up from the vertex ID carried in its
                            // provider information.
                            mPoints.Add(Freeway.Components.FIBodyUtil.FIBodyUtility.GetPosFromVertex(fpiVP.mVertexID));
                        }
                    }

                    if (sSketchPoint != null)
                    {
                        if (mPoints.Count < 1)
                        {
                            // A sketch point's Position is in sketch space. Multiplying by the
                            // sketch's Transform moves it into the same document coordinates as
                            // the other point sources.
                            Point3d docPoint = sSketchPoint.Sketch.Transform * sSketchPoint.Position;
                            mPoints.Add(docPoint);
                        }
                    }

                    if (sWorkPlane != null)
                    {
                        // Work planes share mFaces with faces, so whichever comes first in the
                        // selection becomes the single target.
                        if (mFaces.Count < 1)
                        {
                            mFaces.Add(freeSelSet[index]);
                        }
                    }

                }
            }
        }
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // No preview is ever built. Inputs are valid only for a real run that has both a
            // target and a point.
            if (preview)
            {
                return false;
            }
            return (mFaces.Count > 0 && mPoints.Count > 0);
        }
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            // Preview calls do nothing. A real run sends the request through the document's change
            // processing, which reports its outcome in status.
            if (!preview)
            {
                FreewayDocument freeDoc = Document as FreewayDocument;
                freeDoc.ProcessChangeRequest(new FINormalToFaceWorkAxisRequest(
                    freeDoc,
                    freeDoc.ActiveComponent as FreewayComponent,
                    mFaces,
                    mPoints),
                    ref status);
            }
        }
    }
}

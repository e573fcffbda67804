/*
 * Runs the center-point work point command. A selection state takes picks of edges, faces, work
 * planes and curves. The event sink refuses to highlight edges of stripped bodies. When a
 * selection finishes, the sink copies the last picked item into an edge or a face list and applies
 * the command. ValidateInputsForRequest lets a request go ahead only outside preview and only when
 * one of those lists holds an item, and ExecuteRequest then passes both lists to an
 * FICenterPointWorkPointRequest on the document.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
	class CenterPointWorkPointCmdInteractor : WorkPointCmdInteractor
	{
		public CenterPointWorkPointCmdInteractor(Autodesk.Catalyst.Components.Framework.Objects.Application app, FreewayDocument doc, Command cmd) : base(app, doc, cmd) { }

		/// <summary>
		/// Builds the criteria used when the command is started from a context: a single entry that
		/// filters edges, faces and work planes, with no body type filter. Unlike the filter in
		/// CreateCommandStates, curves are not included here.
		/// </summary>
		internal static List<SelectionStateInfo>
		GetSelectionCriteriaForContextInvocation ()
		{
			List<SelectionStateInfo> _selStateHash = new List<SelectionStateInfo> ();

			SelectionCommandState.SelectionCmdStateFilter ssFilter =
				SelectionCommandState.SelectionCmdStateFilter.EdgesFilter | SelectionCommandState.SelectionCmdStateFilter.FacesFilter | SelectionCommandState.SelectionCmdStateFilter.WorkPlaneFilter;
			SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter = SelectionCommandState.SelectionCmdStateBodyTypeFilter.None;

			_selStateHash.Add (new SelectionStateInfo (ssFilter, bodyTypeFilter, true));

			return _selStateHash;
		}

		#region override Methods

		/// <summary>
		/// Method CreateCommandStates override from base class
		/// </summary>
		protected override void
		CreateCommandStates ()
		{
			// This is the command's only selection state, and its events arrive in
			// CommandStateEventSink.
			SelectionCommandState wpSelectionState = new SelectionCommandState (Application, this, "CurveSelect", true);
			wpSelectionState.Prompt = WorkGeometryCommandsRes.CENTERPT_WP_PROMPT_IDS;
			SelectionCommandState.SelectionCmdStateFilter ssFilter =
				SelectionCommandState.SelectionCmdStateFilter.EdgesFilter | SelectionCommandState.SelectionCmdStateFilter.FacesFilter | SelectionCommandState.SelectionCmdStateFilter.WorkPlaneFilter | SelectionCommandState.SelectionCmdStateFilter.CurvesFilter;
			wpSelectionState.SetSelectionCmdStateFilter (ssFilter);
			wpSelectionState.SetSelectionCmdStateBodyTypeFilter (SelectionCommandState.SelectionCmdStateBodyTypeFilter.None);//no body type filter
			AddCommandState (wpSelectionState);
		}

		/// <summary>
		/// Method ValidateInputsForRequest override from base class
		/// </summary>
		protected override bool
		ValidateInputsForRequest (bool bPreview)
		{
			// Preview is always refused. Outside preview, at least one edge or face stored by
			// FillFeatureData is required; for example, a picked work plane fills neither list, so
			// the result is false.
			if (bPreview)
				{ return false; }
			if ((m_faces.Count > 0) || (m_edges.Count>0))
				{ return true; }
			return false;
		}

		/// <summary>
		/// Method ExecuteRequest override from base class
		/// </summary>
		protected override void
		ExecuteRequest (Boolean preview, ref FreewayStatus status)
		{
			// Only a non-preview run submits the change request, which targets the document's
			// active component and reports back through the ref status.
			if (false == preview)
			{
				FreewayDocument doc = Document as FreewayDocument;
				doc.ProcessChangeRequest (
					new FICenterPointWorkPointRequest (
						doc,
						doc.ActiveComponent as FreewayComponent,
						m_edges,
						m_faces), ref status);
			}
		}

		/// <summary>
		/// Only FillFeatureData fills these lists, and it clears both first, so together they hold
		/// at most one item.
		/// </summary>
		List<PathedObject> m_edges = new List<PathedObject>();
		List<PathedObject> m_faces = new List<PathedObject>();

		public override void
		CommandStateEventSink (Object sender, CommandStateEventArgs cmdEventArgs)
		{
			if (cmdEventArgs is SelectionCommandStateEventArgs)
			{
				SelectionCommandStateEventArgs sCmdstateEvent = cmdEventArgs as SelectionCommandStateEventArgs;

				SelectionSet selectionSet = sCmdstateEvent.mSelectionSet;
				switch (sCmdstateEvent.mSelectionStateContext)
				{
					case SelectionCommandStateEventArgs.SelectionStateContext.Highlight:
						{
							SelectionEventQueryContext qryCntx = sCmdstateEvent.mSelectionEventContext as SelectionEventQueryContext;
							// Highlighting is allowed by default. Only an edge whose payload body
							// is a stripped body is refused, and an edge without a payload stays
							// allowed.
							qryCntx.IsPermitted = true;

							// edges of stripped bodies can't be selected.  
							if (sCmdstateEvent.mLastSelection.PathedObject.Object is Edge)
							{
								Edge edge = sCmdstateEvent.mLastSelection.PathedObject.Object as Edge;
								Payload payload = edge.Payload;
								if (null != payload)
								{
									FreewayBody clayBody = payload.Body as FreewayBody;
									if (null != clayBody && ((FreewayBodyType) clayBody.BodyType == FreewayBodyType.StrippedBody))
									{
										qryCntx.IsPermitted = false;
										break;
									}
								}
							}
						}
						break;
					case SelectionCommandStateEventArgs.SelectionStateContext.SingleSelectionDone:
					case SelectionCommandStateEventArgs.SelectionStateContext.CompleteSelection:
						{
							// Any finished selection with at least one item fills the lists and
							// ends the command straight away, so a single pick is enough.
							if (selectionSet.Count > 0)
							{
								FillFeatureData (selectionSet);
								ApplyAndEndCommand ();
							}
						}
						break;
					case SelectionCommandStateEventArgs.SelectionStateContext.CtrlKeyAppendSelection:
						{
							// A Ctrl-append also applies and ends the command, so no multi-item
							// selection is built up.
							if( selectionSet.Count >=1 )
							{
								FillFeatureData (selectionSet);
								ApplyAndEndCommand ();
							}
						}
						break;
				}
			}
		}

		#endregion override Methods

		public override void
		FillFeatureData (SelectionSet selSet)
		{
			// Only the last item of the set is used; for example, with three items only index 2 is
			// checked. It goes to m_edges if it is an Edge, to m_faces if it is a FreewayFace, and
			// to neither list otherwise.
			FreewaySelectionSet aSelectionSet = selSet as FreewaySelectionSet;

			m_edges.Clear ();
			m_faces.Clear ();

			if (selSet.Count > 0)
			{
				Edge theEdge = aSelectionSet[selSet.Count - 1].Object as Edge;
				if (null != theEdge)
					{ m_edges.Add (aSelectionSet[selSet.Count - 1]); }

				FreewayFace aFace = aSelectionSet[selSet.Count - 1].Object as FreewayFace;
				if (null != aFace)
					{ m_faces.Add (aSelectionSet[selSet.Count - 1]); }
			}
		}
	}
}

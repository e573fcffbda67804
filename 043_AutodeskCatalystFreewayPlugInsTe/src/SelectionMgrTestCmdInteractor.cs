using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Resources;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Selection = Autodesk.Catalyst.Components.Framework.Selections.Selection;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
	/// <summary>
	/// Interactor for the Selection Mangaer test command
	/// </summary>
	public class SelectionMgrTestCmdInteractor : FreewayCmdInteractor, IContextPageDisplayer
	{
        // **********************************************
        // Private constants
        // **********************************************
        #region Private Constants
        private static string EDGE_SEL_STATE_ID = "EdgeSelectionState";
        /// <summary>
        /// CreateCommandStates assigns these ids and GetSelectionCmdState matches against them, so
        /// both must use the same strings.
        /// </summary>
        private static string FACE_SEL_STATE_ID = "FaceSelectionState";
        #endregion


		// **********************************************
		// Public Member Functions
		// **********************************************
		#region Public Member Functions

		/// <summary>
		/// Constructor for Interactor
		/// </summary>
		public SelectionMgrTestCmdInteractor(Application app, FreewayDocument doc, Command cmd) :
			base(app, doc, cmd)
		{
		}

		/// <summary>
		/// Implementation of the Command state event
		/// </summary>
		public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
		{
			// Events that are not selection events come through as null here and are ignored.
			SelectionCommandStateEventArgs SelCmdArgs = cmdEventArgs as SelectionCommandStateEventArgs;

			if (SelCmdArgs != null)
			{
				switch (SelCmdArgs.mSelectionStateContext)
				{
					// Both selection contexts are accepted but do nothing; the states only
					// exercise face and edge picking.
					case SelectionCommandStateEventArgs.SelectionStateContext.PreSelectionChange:
						break;

					case SelectionCommandStateEventArgs.SelectionStateContext.PostSelectionChange:
						break;
				}
			}
		}
		#endregion


		// **********************************************
		// Protected Member Functions
		// **********************************************
		#region Protected Member Functions

		/// <summary>
		/// Create the command states
		/// </summary>
		protected override void CreateCommandStates()
		{
			// Create a face selection state 
			SelectionCommandStateRbC FaceSelCmdState = new SelectionCommandStateRbC(Application, this,
																	 "FaceSelState", true);
			// We'll later use the unique id to retrieve this command state
			FaceSelCmdState.UniqueIdentifier = FACE_SEL_STATE_ID;
			// Both states share one ribbon group, so they appear side by side.
			FaceSelCmdState.ControlText = "Face";
			FaceSelCmdState.ControlRibbonGroupName = "Selection states";
			// Set the filter for the selections appropriately
			FaceSelCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.FACE);
			// The face filter must be set before the state is added so picks are limited to faces
			// from the start.
			AddCommandState(FaceSelCmdState);


			// Create an edge selection state
			SelectionCommandStateRbC EdgeSelCmdState = new SelectionCommandStateRbC(Application, this, "EdgeSelState", true);
			// We'll later use the unique id to retrieve this command state
			EdgeSelCmdState.UniqueIdentifier = EDGE_SEL_STATE_ID;
			EdgeSelCmdState.ControlText = "Edge";
			EdgeSelCmdState.ControlRibbonGroupName = "Selection states";
			// Set the filter for the selections appropriately
			EdgeSelCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.EDGE);
			// The edge filter must be set before the state is added so picks are limited to edges
			// from the start.
			AddCommandState(EdgeSelCmdState);
		}

		/// <summary>
		/// Get the command state associated with the input id
		/// </summary>
		private SelectionCommandState GetSelectionCmdState(string id)
		{
			// Returns null when no selection state carries the given id.
			foreach (FreewayCommandState state in mCommandStates)
			{
				// Is this the command state we're looking for?
				if ((state is SelectionCommandState) && (state.UniqueIdentifier == id))
				{
					return state as SelectionCommandState;
				}
			}

			return null;
		}

		/// <summary>
		/// Validate the input
		/// </summary>
		protected override bool ValidateInputsForRequest(bool preview)
		{
			// Every input is accepted; ExecuteRequest does nothing with it.
			return true;
		}

		/// <summary>
		/// Execute the interactor
		/// </summary>
		protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
		{
		}
		#endregion

        // **********************************************
        // Public Member Functions (Properties)
        // **********************************************
        #region Public Member Functions (Properties)
		/// <summary>
		/// We need this method to implement an IContextPageDisplayer
		/// </summary>
		public string PluginName
		{
			// Must match the PluginName used by SelectObjectByPointCommandInteractor so both pages
			// resolve to the same plug-in.
			get { return "FreewayTestCommandPlugIn"; }
		}

		/// <summary>
		/// Accesses the context page category name
		/// </summary>
		public string ContextPageCategoryName
		{
			// Groups this interactor's context page under the "States" category.
			get { return "States"; }
		}

		/// <summary>
		/// Accesses the context page name
		/// </summary>
		public string ContextPageName
		{
			get
			{
				return "SelMgrTest";
			}
		}
		#endregion

	}
}

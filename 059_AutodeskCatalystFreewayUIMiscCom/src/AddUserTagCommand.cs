/*
 * Attaches a user-defined name and value tag to selected bodies and faces. AddUserTagCommand
 * registers as a command that takes a selection and creates AddUserTagCommandInteractor, which
 * sets up a multi-pick selection state and a tag dialog state. On each selection event,
 * CommandStateEventSink rebuilds the list of body and face IDs from the document's selection set,
 * expanding picked features into their faces, and moves the dialog to the last pick. When the
 * dialog reports OK, the name and value are stored and the command is applied, running one add-tag
 * request per ID and then clearing the selection; Cancel or invalid input ends the command without
 * a request.
 */
namespace Autodesk.Catalyst.Freeway.UI.MiscCommands
{
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Logging;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Utility;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.UI.Dialogs.InputAssist.InputObjects;
using Autodesk.Catalyst.Freeway.UI.Dialogs.InputAssist;
using Autodesk.Catalyst.Freeway.UI.Dialogs;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Exchange;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Objects.Visuals;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

public class AddUserTagCommandInteractor : FreewayCmdInteractor
{
	/// <summary>
	/// Tag name taken from the dialog; while it is empty, ValidateInputsForRequest refuses the
	/// request.
	/// </summary>
	string mTagName               = string.Empty;
	string mTagValue              = string.Empty;
	/// <summary>
	/// Body and face IDs gathered from the current selection, cleared and rebuilt on each
	/// qualifying selection event; a picked feature adds one entry per face.
	/// </summary>
	List<TagIdType> mSelectedEntityIDs = new List<TagIdType>();
	
	public AddUserTagCommandInteractor( Application app, FreewayDocument doc, Command cmd )
		: base( app, doc, cmd )
	{
		this.IncrementPreviewWithUndo = false;			
	}
	
	/// <summary>
	/// Uses the same body-or-face filter as the selection state in CreateCommandStates, with no
	/// body-type restriction; AddUserTagCommand returns this list from its own override.
	/// </summary>
	internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
	{
		List<SelectionStateInfo> criteria =  new List<SelectionStateInfo>();		
		SelectionCommandState.SelectionCmdStateFilter filter = SelectionCommandState.SelectionCmdStateFilter.BodyEntityType |
															   SelectionCommandState.SelectionCmdStateFilter.FaceEntityType;
		SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyFilter = SelectionCommandState.SelectionCmdStateBodyTypeFilter.None;
		criteria.Add( new SelectionStateInfo( filter, bodyFilter, true ) );	
		return criteria;
	}	
	/// <summary>
	/// Preview always fails validation, so requests run only on apply; otherwise a non-empty name
	/// and at least one ID are required, while an empty tag value is accepted.
	/// </summary>
	protected override bool ValidateInputsForRequest( bool preview )
	{
		if (preview) return false;
		if(( mTagName == string.Empty )||(mSelectedEntityIDs.Count ==0)){ return false; }
		return true;
	}

	/// <summary>
	/// One request object is reused: its tag data is reset for each ID and it is executed with the
	/// same status object, so for three IDs it is filled and executed three times.
	/// </summary>
	protected override void ExecuteRequest( bool preview, ref FreewayStatus status )
	{
		FreewayDocument doc = this.Application.ActiveDocument as FreewayDocument;
		FIAddUserTagRequest req = new FIAddUserTagRequest(doc, null, false);
		foreach(TagIdType id in mSelectedEntityIDs)
		{
			req.SetTagData(id, mTagName, mTagValue);
			req.Execute(ref status);
		}
		// The error glyph appears only on a failed status; the block after it is not part of the
		// if, so the selection is cleared after every execution, failed or not.
		if(!status.IsOK())
		{ ((this.Application.ActiveDocument as FreewayDocument)).ShowErrorGlyph(status); }
		{
			SelectionSet selSet = (this.Application.ActiveDocument as FreewayDocument).SelectionSet;
			selSet.Clear();
		}
	}

	/// <summary>
	/// The selection state is added first and is active by default, allowing several body or face
	/// picks; GetDialogCmdState later finds the dialog state by its type.
	/// </summary>
	protected override void CreateCommandStates()
	{
		// add a selection command state
		SelectionCommandState selCmdState = new SelectionCommandState( this.Application, this, "SelSet", true );
		selCmdState.SetSelectionCmdStateFilter( SelectionCommandState.SelectionCmdStateFilter.BodyEntityType |
		                                        SelectionCommandState.SelectionCmdStateFilter.FaceEntityType );
		selCmdState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.None);
		selCmdState.MultiSelection = true;
		selCmdState.UniqueIdentifier = "Entity Selection State";
		selCmdState.DefaultActive = true;
		this.AddCommandState( selCmdState );
		
		// add a dialog box command state
		AddTagDialogCmdState dialogCmdState = new AddTagDialogCmdState( this.Application, this );
		dialogCmdState.UniqueIdentifier = "Dialog Command State";		
		this.AddCommandState( dialogCmdState );	
	}

	/// <summary>
	/// Hides the tag dialog whenever the command ends, whether it was applied or cancelled.
	/// </summary>
	public override void OnEnd( ReasonsForEnding reason )
	{
		base.OnEnd(reason);
		AddTagDialogCmdState addTagDialogCmdState = GetDialogCmdState();
		addTagDialogCmdState.HideDialog();    		
	} 

	/// <summary>
	/// Handles events from both command states: selection events refresh the ID list and dialog
	/// position, and dialog events store the input and end the command.
	/// </summary>
	public override void CommandStateEventSink( object sender, Autodesk.Catalyst.Freeway.CommandFramework.CommandStateEventArgs cmdEventArgs )
	{
		FreewaySelectionSet freewaySelSet = (this.Application.ActiveDocument as FreewayDocument).SelectionSet as FreewaySelectionSet;
		SelectionCommandStateEventArgs selCmdEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
		if (selCmdEventArgs != null)
		{
			if (selCmdEventArgs.mSelectionStateContext.Equals( SelectionCommandStateEventArgs.SelectionStateContext.ModelEvent ) ||
			selCmdEventArgs.mSelectionStateContext.Equals( SelectionCommandStateEventArgs.SelectionStateContext.NoSelection ))
			{
				// The newest pick is the last item in the selection set, and its world point
				// becomes the dialog position; with an empty set the position is left as it was.
				PickItem lastPickItem = freewaySelSet.Count > 0 ? freewaySelSet.GetPickItem( freewaySelSet[freewaySelSet.Count - 1] ) : null;
				if(lastPickItem != null)
					GetDialogCmdState().SetDialogPosition = lastPickItem.PointWorld;
				
				//Gather All Previous picks faceIds and bodyIds
				mSelectedEntityIDs.Clear();
				// Picks whose provider information is not of the expected face or body type are
				// skipped; faces and bodies add their own ID, and features add the face ID of each
				// contained face.
				foreach ( PathedObject obj in freewaySelSet)
				{
					if(obj.Object is FreewayFace)
					{
						FreewayFace objToPickFace = obj.Object as FreewayFace;
						if(null != objToPickFace) 
						{
							FreewayProviderInformationForFace providerFaceInfo = objToPickFace.ProviderInformation as FreewayProviderInformationForFace;
							if(null != providerFaceInfo)
								mSelectedEntityIDs.Add(providerFaceInfo.mFaceID);
						}
					}
					else if(obj.Object is FreewayBody)
					{
						FreewayBody objToPickBody = obj.Object as FreewayBody;
						if(null != objToPickBody) 
						{
							FreewayProviderInformationForBody providerBodyInfo = objToPickBody.ProviderInformation as FreewayProviderInformationForBody;
							if(null != providerBodyInfo)
								mSelectedEntityIDs.Add(providerBodyInfo.mBodyID);
						}
					}
					else if(obj.Object is FreewayFeature)
					{
						FreewayFeature pickFeature = obj.Object as FreewayFeature;
						// A feature with no faces adds nothing.
						if(pickFeature.GetFaceCount() > 0)
						{
							List<object> pickFaces = pickFeature.GetFeatureFaces();
							
							foreach(object ob in pickFaces)
							{
								FreewayFace objToPickFace = ob as FreewayFace;
								if(null != objToPickFace) 
								{
									FreewayProviderInformationForFace providerFaceInfo = objToPickFace.ProviderInformation as FreewayProviderInformationForFace;
									if(null != providerFaceInfo)
										mSelectedEntityIDs.Add(providerFaceInfo.mFaceID);
								}
							}
						}
					}
				}
			}
		}
		AddTagDialogCmdStateEventArgs addTagEvtArgs = cmdEventArgs as AddTagDialogCmdStateEventArgs;
		if (addTagEvtArgs != null)
		{
			if (addTagEvtArgs.mCmdEventContext.Equals( AddTagDialogCmdStateEventArgs.CmdEventContext.DialogOK ))
			{
				this.mTagName = addTagEvtArgs.mTagName;
				this.mTagValue = addTagEvtArgs.mTagValue;
				// Validates with preview false, so a blank name or an empty selection at OK time
				// cancels the command instead of applying it.
				if (ValidateInputsForRequest( false ))
				{
					this.ApplyAndEndCommand();
				}
				else
				{	
    				this.CancelAndEndCommand();
				}					
			}
			else if (addTagEvtArgs.mCmdEventContext.Equals( AddTagDialogCmdStateEventArgs.CmdEventContext.DialogCancel ))
			{										
				// Discards the dialog input before cancelling, so no partial name or value stays
				// on the interactor.
				this.mTagName = string.Empty;
				this.mTagValue = string.Empty;
    			this.CancelAndEndCommand();
			}
		}
	}

	/// <summary>
	/// Returns the first registered AddTagDialogCmdState, or null if no such state was added.
	/// </summary>
	private AddTagDialogCmdState GetDialogCmdState()
	{
		foreach ( FreewayCommandState cmdState in this.mCommandStates )
		{
			if (cmdState is AddTagDialogCmdState)
				return cmdState as AddTagDialogCmdState;
		}
		return null;
	}
}

public class AddUserTagCommand : FreewayCommand
{
	public AddUserTagCommand( Autodesk.Catalyst.Components.Framework.Objects.Application application )
		: base( application )
	{
	}

    public override string UniqueIdentifier
	{
		get
		{
			return Names.Commands.AddTagsCommand;
		}
	}

	protected override void SetCommandType()
	{
		// Marks the command as one that works with a selection; the criteria for it come from
		// GetSelectionCriteriaForContextInvocation below.
		mCommandType = Components.FreewayInterfaces.CommandType.WithSelection;
	}

	protected override FreewayCmdInteractor CreateCommandInteractor()
	{
		// Each call builds a fresh interactor for the active document, so the tag name, value and
		// ID list start empty on every run.
		return new AddUserTagCommandInteractor( this.Application, this.Application.ActiveDocument as FreewayDocument, this );			
	}

	protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
	{
		return AddUserTagCommandInteractor.GetSelectionCriteriaForContextInvocation();
	}
}
}

/*
 * Keeps one shared PromptManager for the AutoCAD add-in and registers its prompt items by integer
 * id. The manager is created on the first read of the PromptManager property, under a category
 * name prefixed with the current version and profile. Creating it raises InitPromptManagerPrompts
 * so that subscribers can add their prompts. AddPromptItem(int) picks the resource text, context,
 * title, style and responses for each known id, based on the SupportRevision and IsInAce flags.
 * The full AddPromptItem overload records the id in a shared VaacPromptList before registering a
 * PromptItem. RemovePromptItem only disables the list entry and unregisters the item, while
 * ReCreate drops the manager and empties the list so that the next read builds and initializes a
 * fresh one.
 */
using System;
using System.Reflection;
using System.Resources;
using Connectivity.Explorer.Framework;
using Connectivity.Common;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// PromptManagar instance
	/// </summary>
	public class ACADAddInPromptManager
	{
		/// <summary>
		/// Set on the first read of the PromptManager property and cleared by ReCreate.
		/// AddPromptItem and RemovePromptItem use this field directly and never create it, so that
		/// property must have been read before they run.
		/// </summary>
		private static PromptManager m_instance = null;
		/// <summary>
		/// Tracks which prompt ids were added and whether each is enabled. AddPromptItem will not
		/// register an id again while it is enabled in this map.
		/// </summary>
		private static VaacPromptList m_VaacPromptsList = new VaacPromptList();

		//temp show/hide property prompts
		private static bool	m_bShowPropertyPrompts = true;
	
		private static bool	m_bShowCheckInOnDrawingClose = true;

		/// <summary>
		/// Read by AddPromptItem(int) to choose revision-specific resource keys and to skip two
		/// prompts. A change only affects items registered after it, because an id that is already
		/// enabled is not registered again.
		/// </summary>
		private static bool m_supportRevision = false;

		private static bool	m_bShowAutoCheckin = false;

		/// <summary>
		/// Read by AddPromptItem(int). When true, the two auto check-in prompts are registered and
		/// the check-in-on-close prompt is not, and some prompts switch to their Ace-specific text
		/// keys.
		/// </summary>
		private static bool m_inAce = false;
		
		/// <summary>
		/// Looks up prompt texts by key in the Connectivity.AutoCAD.Forms.Resource resources of
		/// this assembly. Every key used in AddPromptItem(int) is read through it.
		/// </summary>
		private static ResourceUtil m_resourceUtil = new ResourceUtil("Connectivity.AutoCAD.Forms.Resource", Assembly.GetExecutingAssembly());

		/// <summary>
		/// constructor
		/// </summary>
		public ACADAddInPromptManager()
		{
		}
		
		/// <summary>
		/// Return an instance of the prompt manager 
		/// </summary>
		public static PromptManager PromptManager
		{
			get
			{
				 // The category is built once, when the manager is created. For example, version
				 // "V" and profile "P" give "V.P.ACADAddIn Prompts". A later change to the version
				 // or profile only takes effect after ReCreate.
				 if (null == m_instance)
				 {	
					 // creates an instance of the prompt manager
					 string strPromptCategory = PreferenceProfile.PrefixCatWithVersionAndProfile("ACADAddIn Prompts");
					 // Assigned before the event fires. Handlers that call AddPromptItem, which
					 // uses m_instance directly, or that read PromptManager therefore get this
					 // same instance instead of causing a second creation.
					 m_instance = new PromptManager(strPromptCategory, ExplorerApp.GlobalPreferences);

					// initialize the prompt items
					Init_PromptManagerPrompts(null, EventArgs.Empty);	
				 }
			 
					return m_instance; // return the prompt manager
			}		
		}

		/// <summary>
		/// Return SupportRevision
		/// </summary>
		public static bool SupportRevision
		{
			// The getter and setter only store the value, which AddPromptItem(int) reads at call
			// time.
			get{return m_supportRevision;}
			set{m_supportRevision = value;}
		}

		/// <summary>
		/// Returns or sets a flag indicating whether we're in Ace. Can be used in dialogs
		/// </summary>
		public static bool IsInAce
		{
			get{return m_inAce;}
			set{m_inAce = value;}
		}


		/// <summary>
		/// Return the ShowPropertyPrompts
		/// </summary>
		public static bool ShowPropertyPrompts
		{
			get{			
				return m_bShowPropertyPrompts;
			}
			set
			{
				m_bShowPropertyPrompts = value;
			}
		}

		/// <summary>
		/// Return the ShowCheckInOnDrawingClose
		/// </summary>
		public static bool ShowCheckInOnDrawingClose
		{
			get{			
				return m_bShowCheckInOnDrawingClose;
			}
			set
			{
				m_bShowCheckInOnDrawingClose = value;
			}
		}

		/// <summary>
		/// Return the ShowAutoCheckin
		/// </summary>
		public static bool ShowAutoCheckin
		{
			get{			
				return m_bShowAutoCheckin;
			}
			set
			{
				m_bShowAutoCheckin = value;
			}
		}
	

		/// <summary>
		/// Drops the current manager and empties the id map, then reads PromptManager, which builds
		/// a new manager and raises InitPromptManagerPrompts so that subscribers register their
		/// prompts again. Clearing the map is needed because AddPromptItem skips ids still enabled
		/// in it, and without the clear nothing would reach the new manager. When no manager exists
		/// yet, the map is left unchanged.
		/// </summary>
		public static PromptManager ReCreate()
		{
			if (null != m_instance)
			{
				m_instance = null;
				m_VaacPromptsList.PromptsMap.Clear();
				
			}

			return PromptManager;
		}

		/// <summary>
		/// Registers one prompt under the string id that VaacPromptList assigns to enumID. Any int
		/// is accepted here. An id that AddPrompt has no case for is stored and registered with a
		/// single-space string id.
		/// </summary>
		public static void AddPromptItem(int enumID, string strText, 
            string strContext, string strTitle, EPromptStyle eStyle, 
            EPromptResponse eDefaultRes , EPromptResponse eUserRes, 
            EPromptResponse eEscRes , EPromptInstruction eInst, bool addRestriction)
		{
			// An id already enabled in the map is left as it is. The text, styles and restriction
			// flag passed here are ignored and nothing is registered again. A removed id is
			// re-enabled and registered again.
			if(m_VaacPromptsList.PromptsMap.ContainsKey(enumID))
			{
				if(((VaacPrompt)m_VaacPromptsList.PromptsMap[enumID]).PromptStatus)
					return;
				m_VaacPromptsList.SetPromptStatus(enumID, true);
			}
			else
				m_VaacPromptsList.AddPrompt(enumID);
			// Read from the map entry, so an id that is re-enabled keeps the string id it got when
			// it was first added.
			string strID = ((VaacPrompt)m_VaacPromptsList.PromptsMap[enumID]).strID;
			
			// A new item is built on every registration, so its texts reflect the flags at the
			// moment of the call.
			PromptItem	item = new PromptItem(strID, strText, strContext, 
                strTitle,eStyle, eDefaultRes, eUserRes, eEscRes, eInst);

			//Only pop up prompts once (an action that normally would have a pointing 
			//window secondary action).
			if(addRestriction)
			{
                // Adds three restrictions: Cancel paired with kAltPrompt, Cancel with
                // kAlwaysPrompt, and Ok with kAlwaysPrompt. Among the prompts built by
                // AddPromptItem(int), only kDownloadRemoteFile passes true.
                item.AddRestriction(new PromptRestriction(EPromptResponse.kCancel, EPromptInstruction.kAltPrompt));
                item.AddRestriction(new PromptRestriction(EPromptResponse.kCancel, EPromptInstruction.kAlwaysPrompt));
                item.AddRestriction(new PromptRestriction(EPromptResponse.kOk, EPromptInstruction.kAlwaysPrompt));
			}
            
			// By this point the map entry has already been added or re-enabled, and m_instance
			// must already exist because it is not created here.
			m_instance.RegisterPromptItem(item);
		}

		/// <summary>
		/// Looks up the settings for a known prompt id and forwards them to the full overload.
		/// Values a case does not set keep the defaults below: empty strings, enums cast from zero,
		/// and no restriction. Ids with no case, and cases whose flag test fails, return without
		/// touching the map or the manager.
		/// </summary>
		public static void AddPromptItem(int enumID)
		{
			string strText = string.Empty;
			string strContext= string.Empty;
			string strTitle= string.Empty;
			EPromptStyle eStyle = (EPromptStyle)0;
			EPromptResponse eDefaultRes = (EPromptResponse)0;
			// Only kCheckOutProperties sets eUserRes, and only that prompt and kDownloadRemoteFile
			// set eEscRes. Every other prompt passes the zero value for both.
			EPromptResponse eUserRes = (EPromptResponse)0;
			EPromptResponse eEscRes = (EPromptResponse)0;
			EPromptInstruction eInst = (EPromptInstruction)0;
            bool bAddRestriction = false;
			
			switch(enumID)
			{
				case VaacPromptList.kAutoCheckinActiveFile:
					// Registered only inside Ace. Outside Ace the call returns and the prompt is
					// never added.
					if(IsInAce)
					{					
                        strText = m_resourceUtil.GetString( "autoCheckinActiveFile");
                        strContext = m_resourceUtil.GetString("autoCheckInContext");
                        strTitle = m_resourceUtil.GetString("autoCheckinTitle");
						eStyle = EPromptStyle.kConfirmationPrompt;
						eDefaultRes = EPromptResponse.kYes;
						eInst = EPromptInstruction.kAltPrompt;
					}
					else
					{
						return;
					}
					break;
				case VaacPromptList.kAutoCheckinNonActiveFile:
					if(IsInAce)
					{					
                        strText = m_resourceUtil.GetString("autoCheckinNonActiveFile");
                        strContext = m_resourceUtil.GetString("autoCheckInContext");
                        strTitle = m_resourceUtil.GetString("autoCheckinTitle");
						eStyle = EPromptStyle.kConfirmationPrompt;
						eDefaultRes = EPromptResponse.kYes;
						eInst = EPromptInstruction.kSkipPrompt;
					}
					else
					{
						return;
					}
					break;
				case VaacPromptList.kCheckOutProperties:
                    strText = m_resourceUtil.GetString("checkOutProperties");
                    strContext = m_resourceUtil.GetString("checkOutContext");
                    strTitle = m_resourceUtil.GetString("chkInChkoutPropertiesTitle");
					eStyle = EPromptStyle.kInformationPrompt;
					eDefaultRes = EPromptResponse.kYes;
					eUserRes = EPromptResponse.kYes;
					eEscRes = EPromptResponse.kOk;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kNotCheckedOutTitle:
                    strText = m_resourceUtil.GetString( "checkOutNotCheckedOut" );                    
                    strTitle = m_resourceUtil.GetString("notCheckedOutTitle");
					eStyle = EPromptStyle.kConfirmationPrompt;
					eDefaultRes = EPromptResponse.kYes;
					eInst = EPromptInstruction.kSkipPrompt;
				    // Text, title and style are the same with or without revision support; only
				    // the context key changes.
				    if (m_supportRevision == false)
					    strContext = m_resourceUtil.GetString("checkOutEditContext"); 
				    else
					    strContext = m_resourceUtil.GetString("revisionCheckOutEditContext"); 
					break;
				case VaacPromptList.kOpenFromVaultNotCheckedOut:
                    strText = m_resourceUtil.GetString("openFromVaultCheckOut");
                    strContext = m_resourceUtil.GetString("openFromVaultContext");
                    strTitle = m_resourceUtil.GetString("notCheckedOutTitle");
					eStyle = EPromptStyle.kConfirmationPrompt;
					eDefaultRes = EPromptResponse.kOk;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kDownloadFileReplace:					
					// Three branches. Without revision support it uses the plain text and the
					// latest-version context. With revision support outside Ace it uses the
					// revision text and context. In Ace it uses the plain text with the revision
					// context. For example, SupportRevision true and IsInAce true give
					// downloadFileOverwriteCheckedOutFile with revisionGetDownloadContext.
					if(m_supportRevision == false)
					{
                        strText = m_resourceUtil.GetString("downloadFileOverwriteCheckedOutFile");
                        strContext = m_resourceUtil.GetString("getLatestVersionContext");
					}
					else if (m_inAce == false )
					{
                        strText = m_resourceUtil.GetString("revisionDownloadFileOverwriteCheckedOutFile");
                        strContext = m_resourceUtil.GetString("revisionGetDownloadContext");
					}
					else
					{
                        strText = m_resourceUtil.GetString("downloadFileOverwriteCheckedOutFile");
                        strContext = m_resourceUtil.GetString("revisionGetDownloadContext");
					}
                    strTitle = m_resourceUtil.GetString("confirmFileReplace");
					eStyle = EPromptStyle.kConfirmationPrompt;
					eDefaultRes = EPromptResponse.kYes;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kCheckoutUndoGetLatest:							
					if(m_supportRevision == false)
					{
                        strText = m_resourceUtil.GetString( "undoCheckOutGetLatest" );                        
					}
					else
					{
                        strText = m_resourceUtil.GetString("revisionUndoCheckOutRefresh");
					}
                    strContext = m_resourceUtil.GetString("undoCheckOutContext" );
                    strTitle = m_resourceUtil.GetString("confirmFileReplace");
					eStyle = EPromptStyle.kConfirmationPrompt;
					eDefaultRes = EPromptResponse.kNo;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kCheckOutGetLatest:
					// Registered only without revision support; with revision support the call
					// returns. kCheckOutOldVersion below follows the same rule.
					if(m_supportRevision == false)
					{
                        strText = m_resourceUtil.GetString("checkOutGetLatest");
                        strContext = m_resourceUtil.GetString("checkOutContext");
                        strTitle = m_resourceUtil.GetString("checkOutGetLatestTitle");
						eStyle = EPromptStyle.kConfirmationPrompt;
						eDefaultRes = EPromptResponse.kNo;
						eInst = EPromptInstruction.kSkipPrompt;
					}
					else
					{
						return;
					}
					break;
				case VaacPromptList.kReadOnly:
                    strText = m_resourceUtil.GetString("checkOutForEdit");
                    strContext = m_resourceUtil.GetString("xrefEditContext");
                    strTitle = m_resourceUtil.GetString("notCheckedOutTitle");
					eStyle = EPromptStyle.kConfirmationPrompt;
					eDefaultRes = EPromptResponse.kNo;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kOlderVersion:
					// Only the text key depends on the flags: refreshOlder without revision
					// support, revisionRefreshOlder with it outside Ace, and aceRefreshOlder in
					// Ace. Context and title are fixed.
					if(m_supportRevision == false)
					{
                        strText = m_resourceUtil.GetString("refreshOlder");				
					}
						else if (m_inAce == false )
					{
                        strText = m_resourceUtil.GetString("revisionRefreshOlder");
					}
					else
					{
                        strText = m_resourceUtil.GetString("aceRefreshOlder");
					}
                    strContext = m_resourceUtil.GetString("reloadContext");
                    strTitle = m_resourceUtil.GetString("overwriteTitle");
					eStyle = EPromptStyle.kConfirmationPrompt;
					eDefaultRes = EPromptResponse.kNo;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kCheckOutOldVersion:
					if(m_supportRevision == false)
					{
                        strText = m_resourceUtil.GetString("refreshOlder");
                        strContext = m_resourceUtil.GetString("checkOutContext");
                        strTitle = m_resourceUtil.GetString("confirmFileReplace");
						eStyle = EPromptStyle.kConfirmationPrompt;
						eDefaultRes = EPromptResponse.kNo;
						eInst = EPromptInstruction.kSkipPrompt;
					}
					else
					{
						return;
					}
					break;
				case VaacPromptList.kOverwriteNewer:					
					if(m_supportRevision == false)
					{
                        strText = m_resourceUtil.GetString("overwriteNewer");			
					}
					else
					{
                        strText = m_resourceUtil.GetString("revisionOverwriteNewer");
					}
                    strContext = m_resourceUtil.GetString("checkOutContext");
                    strTitle = m_resourceUtil.GetString("overwriteTitle");
					eStyle = EPromptStyle.kConfirmationPrompt;
					eDefaultRes = EPromptResponse.kOk;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kCheckOutOverwriteNewer:
					// Both text and context depend on the flags. For example, revision support in
					// Ace gives aceOverwriteNewer with revisionGetDownloadContext.
					if(m_supportRevision == false)
					{
                        strText = m_resourceUtil.GetString("overwriteNewer");
                        strContext = m_resourceUtil.GetString("getLatestVersionContext");
					}
					else if (m_inAce == false )
					{
                        strText = m_resourceUtil.GetString("revisionOverwriteNewer");
                        strContext = m_resourceUtil.GetString("revisionGetDownloadContext");
					}
					else
					{
                        strText = m_resourceUtil.GetString("aceOverwriteNewer");
                        strContext = m_resourceUtil.GetString("revisionGetDownloadContext");
					}
                    strTitle = m_resourceUtil.GetString("overwriteTitle");
					eStyle = EPromptStyle.kConfirmationPrompt;
					eDefaultRes = EPromptResponse.kNo;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kCheckInOnClose:
					// This is the reverse of the auto check-in cases: the prompt is registered
					// only outside Ace.
					if (m_inAce == false )
					{
                        strText = m_resourceUtil.GetString( "checkInOnClose" );
                        strContext = m_resourceUtil.GetString("checkInOnCloseContext" );
                        strTitle = m_resourceUtil.GetString("checkInOnCloseTitle");
						eStyle = EPromptStyle.kInformationPrompt;
						eDefaultRes = EPromptResponse.kYes;
						eInst = EPromptInstruction.kSkipPrompt;
					}
					else
						return;
					break;
				case VaacPromptList.kFilesNotSaved:
                    strText = m_resourceUtil.GetString( "filesNotSavedMessage" );
                    strContext = m_resourceUtil.GetString("checkInContext");
                    strTitle = m_resourceUtil.GetString("filesNotSaved");
					eStyle = EPromptStyle.kInformationPrompt;
					eDefaultRes = EPromptResponse.kYes;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kDeleteWorkingCopy:
                    strText = m_resourceUtil.GetString("deleteWorkingCopy");
                    strContext = m_resourceUtil.GetString("deleteWorkingCopyTitle");
                    strTitle = m_resourceUtil.GetString("deleteWorkingCopyTitle");
					eStyle = EPromptStyle.kInformationPrompt;
					eDefaultRes = EPromptResponse.kOk;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kDeleteWorkingCopyAndItsChildren:
                    strText = m_resourceUtil.GetString( "deleteWorkingCopyAndItsChildren" );
                    strContext = m_resourceUtil.GetString("deleteWorkingCopyTitle");
                    strTitle = m_resourceUtil.GetString("deleteWorkingCopyTitle");
					eStyle = EPromptStyle.kInformationPrompt;
					eDefaultRes = EPromptResponse.kYes;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kDeleteWorkingCopyAndItsChildren_folderCheckin:
                    strText = m_resourceUtil.GetString("deleteWorkingCopyAndItsChildren_folderCheckin");
                    strContext = m_resourceUtil.GetString("deleteWorkingCopyTitle");
                    strTitle = m_resourceUtil.GetString("deleteWorkingCopyTitle");
					eStyle = EPromptStyle.kInformationPrompt;
					eDefaultRes = EPromptResponse.kYes;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kReloadWithUnsavedEdits:
					// The revision text is used only when revision support is on and the code is
					// not in Ace. For example, SupportRevision true with IsInAce true still gets
					// reloadWithUnsavedEdits.
					if(m_supportRevision == false || m_inAce == true)
					{
                        strText = m_resourceUtil.GetString("reloadWithUnsavedEdits");                        
					}
					else
					{
                        strText = m_resourceUtil.GetString( "revisionReloadWithUnsavedEdits" );
					}
                    strContext = m_resourceUtil.GetString("reloadWithUnsavedEditsTitle");
                    strTitle = m_resourceUtil.GetString("reloadWithUnsavedEditsTitle");
					eStyle = EPromptStyle.kConfirmationPrompt;
					eDefaultRes = EPromptResponse.kYes;
					eInst = EPromptInstruction.kSkipPrompt;
					break;
				case VaacPromptList.kDownloadRemoteFile:
                    strText = m_resourceUtil.GetString("downloadRemoteFileMessage");
                    strContext = m_resourceUtil.GetString("downloadFileContext");
                    strTitle = m_resourceUtil.GetString("replicationTitle");
					// The only prompt with the OK/Cancel style and with restrictions. Esc maps to
					// kCancel.
					eStyle = EPromptStyle.kOKCancel;
					eDefaultRes = EPromptResponse.kNo;
					eEscRes  = EPromptResponse.kCancel;
					eInst = EPromptInstruction.kSkipPrompt;
					bAddRestriction = true;
					break;
				// Unknown ids register nothing.
				default:
					return;
			}

			AddPromptItem(enumID, strText, strContext, strTitle, eStyle, 
				eDefaultRes, eUserRes, eEscRes, eInst, bAddRestriction);
		}

		/// <summary>
		/// The entry stays in the map with its status cleared, so its string id is still found
		/// after RemovePrompt. Because it stays, a later AddPromptItem for the same id re-enables
		/// it and registers the item with the manager again under the same string id.
		/// </summary>
		public static void RemovePromptItem(int enumID)
		{
			// Unknown ids are ignored. For a known id, the status is cleared first and the string
			// id is then read from the same entry, which is kept in the map.
			if(m_VaacPromptsList.PromptsMap.ContainsKey(enumID))
			{
				string strID = " ";
				m_VaacPromptsList.RemovePrompt(enumID);
				strID = ((VaacPrompt)m_VaacPromptsList.PromptsMap[enumID]).strID;
				// Needs m_instance to exist, since it is used here without being created.
				m_instance.UnregisterPromptItem(strID);
			}
		}
		
		/// <summary>
		/// Returns a single space for an id that was never added, or that was dropped by ReCreate.
		/// A removed id still returns its string id.
		/// </summary>
		public static string GetPromptStrId(int enumID)
		{
			string strId = " ";
			if(m_VaacPromptsList.PromptsMap.ContainsKey(enumID))
			{				
				strId = ((VaacPrompt)m_VaacPromptsList.PromptsMap[enumID]).strID;
			}
			return strId;
		}

		/// <summary>
		/// Returns false both for unknown ids and for removed ones, so callers cannot tell these
		/// two cases apart.
		/// </summary>
		public static bool GetPromptStatus(int enumID)
		{
			if(m_VaacPromptsList.PromptsMap.ContainsKey(enumID))
			{				
				return((VaacPrompt)m_VaacPromptsList.PromptsMap[enumID]).PromptStatus;
			}
			return false;
		}

		#region Prompt Event
        
		#region Init Prompts
		/// <summary>
		/// Raised with a null sender each time the PromptManager getter creates a new manager.
		/// Handlers run while that getter is still in progress, and m_instance is already assigned
		/// by then.
		/// </summary>
		public static event EventHandler InitPromptManagerPrompts;

	
		/// <summary>
		/// Fire event to initialize all loaded prompts
		/// </summary>
		private static void Init_PromptManagerPrompts(object sender, EventArgs e)
		{

			if(InitPromptManagerPrompts != null)
			{
				InitPromptManagerPrompts(null, e);
			}
		}
		#endregion Init Prompts

	

		#region Show Hide Prompts
		public static event EventHandler ShowHidePrompts;

		/// <summary>
		/// Hides or Displays prompts based on user selection
		/// </summary>
		private static void ShowHide_Prompts(object sender, EventArgs e)
		{

			if(ShowHidePrompts != null)
			{
				ShowHidePrompts(null, e);
			}
		}
		#endregion Show Hide Prompts

		#endregion Prompt Event

	}
} // namespace

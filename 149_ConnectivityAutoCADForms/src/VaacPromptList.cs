/*
 * Maps the integer prompt ids used by ACADAddInPromptManager to string ids and an enabled flag.
 * AddPrompt creates an enabled VaacPrompt for an id, and RemovePrompt and SetPromptStatus change
 * its flag. No method here deletes an entry, so an id's string id can still be found after
 * removal. The table is a static Hashtable shared by all instances.
 */
using System.Collections;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// One table entry: the string id assigned by AddPrompt and an enabled flag, which is true on
	/// creation and cleared by RemovePrompt.
	/// </summary>
	public class VaacPrompt
	{
		private bool	m_Status = false;
		private string	m_Id;

		public VaacPrompt(string Name, bool initStatus)
		{
			m_Id = Name;
			m_Status = initStatus;
		}	

		public bool	PromptStatus
		{
			get{return m_Status;}
			set{m_Status = value;}
		}

		public string strID
		{
			get{return m_Id;}
			set{m_Id = value;}
		}
	}

	public class VaacPromptList
	{
		#region Constructor

		public VaacPromptList()
		{
			// Assigns the static field, so creating another list replaces the table that every
			// earlier instance uses.
			m_VaacPromptsMap = new Hashtable();
			return;
		}
		#endregion Constructor

		#region Properties
		public Hashtable PromptsMap
		{
			get { return m_VaacPromptsMap; }
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Hashtable.Add throws ArgumentException on a duplicate key, so callers check ContainsKey
		/// first, as ACADAddInPromptManager.AddPromptItem does. For example, promptId 6 gets an
		/// enabled entry with string id downloadFileOverwriteCheckedOutFile.
		/// </summary>
		public void AddPrompt(int promptId)
		{
			string strPromptId = string.Empty;
			switch (promptId)
			{
				case kAutoCheckinActiveFile:
					strPromptId = kAutoCheckinActiveFileStr;
					break;
				case kAutoCheckinNonActiveFile:
					strPromptId = kAutoCheckinNonActiveFileStr;
					break;
				case kCheckOutProperties:
					strPromptId = kCheckOutPropertiesStr;
					break;			
				case kNotCheckedOutTitle:
					strPromptId = kNotCheckedOutTitleStr;
					break;
				case kOpenFromVaultNotCheckedOut:
					strPromptId = kOpenFromVaultNotCheckedOutStr;
					break;
				case kDownloadFileReplace:
					strPromptId = kDownloadFileReplaceStr;
					break;
				case kCheckoutUndoGetLatest:
					strPromptId = kCheckoutUndoGetLatestStr;
					break;
				case kCheckOutGetLatest:
					strPromptId = kCheckOutGetLatestStr;
					break;
				case kReadOnly:
					strPromptId = kReadOnlyStr;
					break;
				case kOlderVersion:
					strPromptId = kOlderVersionStr;
					break;
				case kCheckOutOldVersion:
					strPromptId = kCheckOutOldVersionStr;
					break;
				case kOverwriteNewer:
					strPromptId = kOverwriteNewerStr;
					break;
				case kCheckOutOverwriteNewer:
					strPromptId = kCheckOutOverwriteNewerStr;
					break;
				case kCheckInOnClose:
					strPromptId = kCheckInOnCloseStr;
					break;
				case kFilesNotSaved:
					strPromptId = kFilesNotSavedStr;
					break;	
				case kDeleteWorkingCopy:
					strPromptId = kDeleteWorkingCopyStr;
					break;
				case kDeleteWorkingCopyAndItsChildren:
					strPromptId = kDeleteWorkingCopyAndItsChildrenStr;
					break;
				case kDeleteWorkingCopyAndItsChildren_folderCheckin:
					strPromptId = kDeleteWorkingCopyAndItsChildren_folderCheckinStr;
					break;
				case kReloadWithUnsavedEdits:
					strPromptId = kReloadWithUnsavedEditsStr;
					break;
				case kDownloadRemoteFile:
					strPromptId = kDownloadRemoteFileStr;
					break;
				default:
					// Ids outside 1 to 20 are still added, with a single-space string id. This is
					// the same value GetVaacPromptStrId returns for a missing id.
					strPromptId = " ";
					break;
			}

			m_VaacPromptsMap.Add(promptId, new VaacPrompt(strPromptId, true));
		}
		
		/// <summary>
		/// Keeps the entry. The id must already be in the table: a missing key yields null from the
		/// indexer, and the property access then throws.
		/// </summary>
		public void RemovePrompt(int promptId)
		{
			((VaacPrompt)m_VaacPromptsMap[promptId]).PromptStatus = false;
		}
		
		/// <summary>
		/// Same precondition as RemovePrompt: the id must already be in the table.
		/// </summary>
		public bool GetPromptStatus(int promptId)
		{
			return ((VaacPrompt)m_VaacPromptsMap[promptId]).PromptStatus;						
		}

		/// <summary>
		/// Used to re-enable a removed id. It has the same precondition as RemovePrompt.
		/// </summary>
		public void SetPromptStatus(int promptId, bool bValue)
		{
			((VaacPrompt)m_VaacPromptsMap[promptId]).PromptStatus = bValue;						
		}
		
		/// <summary>
		/// Checks the key first, so a missing id returns a single space instead of throwing.
		/// </summary>
		public string GetVaacPromptStrId(int promptId)
		{
			if(m_VaacPromptsMap.ContainsKey(promptId))
			{
				return((VaacPrompt)m_VaacPromptsMap[promptId]).strID;
			}
			return " ";
		}

	
		#endregion Methods

		#region Prompt Id definition
        /// <summary>
        /// These values are the Hashtable keys and the case labels in both AddPrompt and
        /// ACADAddInPromptManager.AddPromptItem(int). A new prompt needs a case in both switches.
        /// </summary>
        public const int kAutoCheckinActiveFile = 1;
		public const int kAutoCheckinNonActiveFile = 2;
		public const int kCheckOutProperties  = 3;		
		public const int kNotCheckedOutTitle = 4;
		public const int kOpenFromVaultNotCheckedOut = 5;
		public const int kDownloadFileReplace = 6;		
		public const int kCheckoutUndoGetLatest = 7;	
		public const int kCheckOutGetLatest = 8;	
		public const int kReadOnly = 9;
		public const int kOlderVersion = 10;
		public const int kCheckOutOldVersion = 11;		
		public const int kOverwriteNewer = 12;
		public const int kCheckOutOverwriteNewer = 13;
		public const int kCheckInOnClose = 14;
		public const int kFilesNotSaved = 15;
		public const int kDeleteWorkingCopy = 16;
		public const int kDeleteWorkingCopyAndItsChildren = 17;
		public const int kDeleteWorkingCopyAndItsChildren_folderCheckin = 18;
		public const int kReloadWithUnsavedEdits = 19;
		public const int kDownloadRemoteFile = 20;

		/// <summary>
		/// String ids passed to RegisterPromptItem and UnregisterPromptItem. Several of them equal
		/// resource keys used for prompt text, but they are separate values, so changing one here
		/// does not change any text.
		/// </summary>
		private const string kAutoCheckinActiveFileStr = "autoCheckinActiveFile";
		private const string kAutoCheckinNonActiveFileStr = "autoCheckinNonActiveFile";
		private const string kCheckOutPropertiesStr = "checkOutProperties";		
		private const string kNotCheckedOutTitleStr = "notCheckedOutTitle";
		private const string kOpenFromVaultNotCheckedOutStr = "openFromVaultnotCheckedOut";
		private const string kDownloadFileReplaceStr = "downloadFileOverwriteCheckedOutFile";
		private const string kCheckoutUndoGetLatestStr = "undoCheckOutGetLatest";
		private const string kCheckOutGetLatestStr = "checkOutGetLatest";
		private const string kReadOnlyStr = "checkOutForEdit";
		private const string kOlderVersionStr = "getOlderVersion";
		private const string kCheckOutOldVersionStr = "checkOutOlderVersion";
		private const string kOverwriteNewerStr = "checkOutOverwriteNewer";
		private const string kCheckOutOverwriteNewerStr = "getOverwriteNewer";	
		private const string kCheckInOnCloseStr = "checkInOnCloseTitle";
		private const string kFilesNotSavedStr = "filesNotSavedMessage";
		private const string kDeleteWorkingCopyStr = "deleteWorkingCopy";
		private const string kDeleteWorkingCopyAndItsChildrenStr = "deleteWorkingCopyAndItsChildren";
		private const string kDeleteWorkingCopyAndItsChildren_folderCheckinStr = "deleteWorkingCopyAndItsChildren_folderCheckin";
		private const string kReloadWithUnsavedEditsStr = "reloadWithUnsavedEdits";
		private const string kDownloadRemoteFileStr = "downloadRemoteFileMessage";
		
		#endregion Prompt Id definition

		#region  Private members
		private static Hashtable m_VaacPromptsMap;
		#endregion Private members
	}

} // namespace

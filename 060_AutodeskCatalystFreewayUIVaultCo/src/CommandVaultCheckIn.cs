using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.Catalyst.UI.Controls;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.UI.Controls.Utility;
using Autodesk.Connectivity.WebServices;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
	/// <summary>
	/// Implements the command that checks in the active document in the Vault.
	/// </summary>
	/// <remarks>
	/// This command checks the active document in the <see cref="VaultApplication"/> application into the Vault and
	/// optionally keeps the file checked out, closes the file and deletes the working copy, or exports a visualization file
	/// and creates a Vault attachment.
	/// </remarks>
	public class CommandVaultCheckIn : Command
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CommandVaultCheckIn"/> class.
		/// </summary>
		/// <param name="application">The object that manages all the application's stanadard applicaiton tasks.</param>
		public CommandVaultCheckIn(Application application) : base(application) { }

		/// <summary>
		/// Gets a unique ID for the command.
		/// </summary>
		/// <value>String containing the unique ID for the command.</value>
		public override string UniqueIdentifier
		{
			get { return Names.Commands.CommandVaultCheckIn; }
		}

		/// <summary>
		/// Gets whether the command is enabled.
		/// </summary>
		/// <value><b>true</b> if the command is enabled; <b>false</b> if the command is disabled. The default value is <b>true</b>.</value>
		public override bool Enabled
		{
			get
			{
				bool isEnabled = true;

				// If there is an active document and it is associated with a file
				if (null != Application.ActiveDocument)
				{
					string activeDocumentFileName = Application.ActiveDocument.Storage.Filename;

					if (false == String.IsNullOrEmpty(activeDocumentFileName))
					{
						// Make sure the file is under vault control
						Autodesk.Connectivity.WebServices.File vaultFile = VaultUtility.GetVaultFileFromWorkspacePath(this.Application, activeDocumentFileName);

						if (null == vaultFile)
						{
							// If the file is not under vault control, then it is
							// an unsaved file that needs to be checked in.
							return isEnabled;
						}
						else
						{
							// We need to make sure that the file is checked out to this user before
							// enabling the command.
							if (false == VaultUtility.CheckedOutToMe(this.Application, activeDocumentFileName))
							{
								isEnabled = false;
							}
						}
					}
				}

				return isEnabled;
			}
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <remarks>
		/// This command checks the active document in the Vault and optionally keeps the file checked out, closes the file and 
		/// deletes the working copy, or exports a visualization file and creates a Vault attachment.
		/// </remarks>
		protected override void OnExecute()
		{
			// If the current session is offline,
			if (false == VaultUtility.VaultService(this.Application).AnyUserLoggedIn
				|| false == VaultUtility.VaultService(this.Application).ServerPingSuccessful)
			{
				// Prompt the user to log in.
				this.Application.CommandManager.Commands[Names.Commands.CommandVaultLogIn].Execute();

				// If the log in fails, abort
				if (false == VaultUtility.VaultService(this.Application).AnyUserLoggedIn)
				{
					return;
				}
			}

			#region Phase 0 - Initialization

			string attachedPath = null;
			string vaultDocumentFolder = null;
			string documentFilename = null;

			bool isSaveAsFile = false;
			bool performInitialCheckIn = false;
			bool documentWasSaved = false;
			bool isActiveDocument = false;

			// Get the active document
			Autodesk.Catalyst.Components.Framework.Objects.Document activeDocument = this.ExecuteContext as Autodesk.Catalyst.Components.Framework.Objects.Document;
			if (null == activeDocument)
			{
				activeDocument = Application.ActiveDocument;
			}

			if (activeDocument == null)
			{
				// Select the file to check in
				VaultFileBrowser fileBrowser = new VaultFileBrowser(this.Application);

				DialogResult fileSelectionResult = fileBrowser.ShowDialog();
				if (DialogResult.OK == fileSelectionResult)
				{
					Autodesk.Connectivity.WebServices.File selectedFile = fileBrowser.GetSelectedFile();
					Autodesk.Connectivity.WebServices.Folder selectedFolder = fileBrowser.GetSelectedFolder();

					// The folder picked in the browser is mirrored in the local workspace, so it
					// must exist before the file path is built inside it.
					string workspacePathForSelectedFile = VaultUtility.GetWorkspacePathFromVaultPath(this.Application, selectedFolder.FullName);
					if (false == Directory.Exists(workspacePathForSelectedFile))
					{
						try
						{
							Directory.CreateDirectory(workspacePathForSelectedFile);
						}
						catch (Exception ex)
						{
							MessageBox.Show(this.Application.MDIParent.Window,
										ExceptionParser.Instance.GetMessage(ex),
										Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources.IDS_LABEL_ERROR);

							return;
						}
					}

					documentFilename = System.IO.Path.Combine(workspacePathForSelectedFile, selectedFile.Name);
					vaultDocumentFolder = selectedFolder.FullName;

					// A file picked from the browser goes through the check-in branch.
					// isSaveAsFile also hides the attachment option, because there is no open
					// document to export.
					isActiveDocument = true;
					isSaveAsFile = true;
				}
				else
				{
					return;
				}
			}
			else
			{
				documentFilename = activeDocument.Storage.Filename;
				// IsDirty is read before the copy is saved, so documentWasSaved records whether
				// there were unsaved edits at the start.
				documentWasSaved = activeDocument.IsDirty();
				if (true == documentWasSaved)
				{
					// Save the document in case the check-in is not sucessful
					VaultUtility.SaveDocumentCopy(activeDocument);
				}

				// Get the full path of the document
				documentFilename = activeDocument.Storage.Filename;

				// Make sure we have a filename to check in
				if (true == String.IsNullOrEmpty(documentFilename))
				{
					return;
				}

				// Make sure the file is under vault control
				Autodesk.Connectivity.WebServices.File activeDocumentVaultFile = VaultUtility.GetVaultFileFromWorkspacePath(this.Application, activeDocument.Storage.Filename);

				// If the file is not under vault control, then it is
				// an unsaved file that needs to be checked in.
				if (null == activeDocumentVaultFile)
				{
					performInitialCheckIn = true;

					string wsPath = VaultUtility.VaultService(this.Application).Workspacepath;

					if (true == documentFilename.Contains(wsPath))
					{
						// The workspace prefix is swapped for the Vault root "$/" so the folder
						// can be derived from the local path. For example, with a workspace of
						// "C:\Vault\" and a file "C:\Vault\Parts\a.dwg", this gives
						// "$/Parts\a.dwg".
						vaultDocumentFolder = documentFilename.Replace(wsPath, "$" + System.IO.Path.AltDirectorySeparatorChar);
						int lastIndexOf;

						// The file name is still joined by a backslash, so cutting at the last
						// backslash leaves the folder, "$/Parts" in that example. A file that sits
						// directly in the workspace has no backslash left and falls back to the
						// root.
						lastIndexOf = vaultDocumentFolder.LastIndexOf(System.IO.Path.DirectorySeparatorChar.ToString());
						if (-1 != lastIndexOf)
						{
							vaultDocumentFolder = vaultDocumentFolder.Remove(lastIndexOf);
						}
						else
						{
							vaultDocumentFolder = "$" + System.IO.Path.AltDirectorySeparatorChar;
						}
					}
					else
					{
						VaultLocationSelector vaultLocationSelector = new VaultLocationSelector(this.Application);

						DialogResult vaultLocationResult = vaultLocationSelector.ShowDialog();
						if (DialogResult.OK == vaultLocationResult)
						{
							Autodesk.Connectivity.WebServices.Folder selectedFolder = vaultLocationSelector.GetSelectedFolder();
							vaultDocumentFolder = selectedFolder != null ? selectedFolder.FullName : "$" + System.IO.Path.AltDirectorySeparatorChar;
						}
						else
						{
							return;
						}
					}
				}
				else
				{
					// Files already in the Vault are checked back into the folder that owns them,
					// so no folder prompt is shown.
					vaultDocumentFolder = VaultUtility.GetVaultFileOwnerFolder(this.Application, activeDocumentVaultFile).FullName;

					bool isCheckedOutToMe = VaultUtility.CheckedOutToMe(this.Application, documentFilename);
					if (true == isCheckedOutToMe)
					{
						isActiveDocument = true;
					}
					else
					{
						// This could be the case where the active file was dirty so
						// an untracked copy of the file was saved on the workspace.
						// Being a dirty file, there is no reference to the file
						// being checked out by another user and therefore the
						// active document is considered not checked out.
						// We can't allow the user to check in on top of someone elses
						// check out so we need to notify the user.
						MessageBox.Show(this.Application.MDIParent.Window,
										Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources.IDS_MSG_CannotCheckIn,
										Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources.IDS_LABEL_ERROR,
										MessageBoxButtons.OK,
										MessageBoxIcon.Information);

						bool latestLocalCopyExists = VaultUtility.LatestLocalCopyExists(this.Application, documentFilename);
						// If we didn't save the document, or if the document is dirty, or if the document is read/write (meaning it was already 
						// tracked and fresh)
						if ((false == latestLocalCopyExists) || activeDocument.IsDirty() || (false == activeDocument.IsReadOnly))
						{
							// Close the current document
							VaultUtility.CloseDocument(activeDocument);

							// Download this file from the Vault to the user's workspace
							VaultUtility.DownloadVaultFile(this.Application, documentFilename);

							// Now, after everything is set up, set the document, 
							// as it should be, to ReadOnly.
							System.IO.File.SetAttributes(documentFilename, System.IO.FileAttributes.ReadOnly);

							// Open the document in the Vault workspace
							VaultUtility.OpenDocument(this.Application, documentFilename);
						}
						else
						{
							activeDocument.Activate();
						}
						return;
					}
				}
			}

			// Format the destination folder
			if (vaultDocumentFolder == "$")
			{
				// The root can reach this point as a bare "$", and the sub path step below removes
				// two characters, so the root must be "$/" for that step to work.
				vaultDocumentFolder += System.IO.Path.AltDirectorySeparatorChar;
			}
			#endregion

			#region Phase 1 - Check in the document

			// Display the Check in dialog
			VaultCheckInDialog checkInDialog = new VaultCheckInDialog(this.Application);

			checkInDialog.VaultPath = vaultDocumentFolder;
			checkInDialog.FileName = System.IO.Path.GetFileName(documentFilename);
			// isSaveAsFile is only set for files picked in the browser. Those have no document, so
			// no visualization can be exported for them.
			if (true == isSaveAsFile)
			{
				checkInDialog.DisableCreateAttachmentCheckBox();
			}

			DialogResult checkinResult = checkInDialog.ShowDialog();

			bool keepFileCheckedOut = false;
			bool closeFileAndDeleteWorkingCopy = false;
			bool createVisualizationAttachment = false;
			string commentsString = null;

			// Process the result
			if (DialogResult.OK == checkinResult)
			{
				keepFileCheckedOut = checkInDialog.KeepFilesCheckedOut();
				closeFileAndDeleteWorkingCopy = checkInDialog.CloseFilesAndDeleteWorkingCopies();
				createVisualizationAttachment = checkInDialog.CreateVisualizationAttachment();
				commentsString = checkInDialog.Comments;
			}
			else
			{
				// Abort
				return;
			}

			// Determine the workspace folder to use
			string workspaceFolder = VaultUtility.VaultService(this.Application).Workspacepath;

			// vaultDocumentFolder always starts with "$/" at this point, so dropping two
			// characters leaves the path below the root. For "$/Designs/Parts" the sub path is
			// "Designs/Parts", which becomes "Designs\Parts\" appended to the workspace; for the
			// root "$/" it is empty and the workspace path is used as is.
			string subPath = vaultDocumentFolder.Remove(0, 2);

			// If a child folder was selected, append that folder to the workspace
			if (subPath.Length != 0)
			{
				// Ensure that this is a filesystem compatible name
				subPath = subPath.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());

				// Append the path to the vault folder
				workspaceFolder += subPath;
				workspaceFolder += System.IO.Path.DirectorySeparatorChar;
			}

			// Create the directory in the workspace if required
			if (!Directory.Exists(workspaceFolder))
			{
				try
				{
					Directory.CreateDirectory(workspaceFolder);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this.Application.MDIParent.Window,
									ExceptionParser.Instance.GetMessage(ex),
									Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources.IDS_LABEL_ERROR);

					return;
				}
			}


			// Append the file name to the destination
			workspaceFolder += System.IO.Path.GetFileName(documentFilename);

			// Get a path to the attached file in case we need it.
			attachedPath = VaultUtility.GetAttachedPath(documentFilename);

			// Create a visualization attachment if required
			if ((true == createVisualizationAttachment) && (null != activeDocument))
			{
				// Any old export is removed first so the translator writes a fresh file.
				if (true == System.IO.File.Exists(attachedPath))
				{
					VaultUtility.DeleteLocalFile(attachedPath);
				}
				// Export runs before check-in so the attachment file exists when it is uploaded.
				ExportToDWFFile(activeDocument, attachedPath);
			}

			// Determine whether the file is already under Vault control and whether it is checked out
			if (VaultUtility.CheckedOutToMe(this.Application, workspaceFolder))
			{
				// Seems to be a previously uploaded file.  Need to check it in.
				isActiveDocument = true;
			}

			// isActiveDocument means the file already exists in the Vault and is checked out to
			// this user, so it needs a check-in. Otherwise the file is new and has to be added.
			if (isActiveDocument)
			{
				if (false == VaultUtility.CheckInFile(this.Application, workspaceFolder, commentsString))
				{
					// Abort if there was an error
					return;
				}

				// Upload the attachment if required
				if (createVisualizationAttachment)
				{
					Autodesk.Connectivity.WebServices.File attachedFile = VaultUtility.GetVaultFileFromWorkspacePath(this.Application, attachedPath);

					// The attached file doesn't exist in the Vault
					if (null == attachedFile)
					{
						// The attachment is added under the same Vault folder as the drawing, next
						// to the drawing's workspace path.
						if (false == VaultUtility.AddFileToVault(this.Application, attachedPath, vaultDocumentFolder, VaultUtility.GetAttachedPath(workspaceFolder), true, commentsString))
						{
							// Abort if there was an error
							return;
						}
					}
					// The attached file exists in the Vault
					else
					{
						// Check the file out
						if (false == VaultUtility.CheckedOutToMe(this.Application, attachedPath))
						{
							VaultUtility.CheckOutFile(this.Application, attachedPath, true, null);
						}

						// Now check in the file.
						if (false == VaultUtility.CheckInFile(this.Application, attachedPath, commentsString))
						{
							// Abort if there was an error
							return;
						}

					}

					// Add the attachment to the file
					if (false == VaultUtility.AddVisualizationAttachment(this.Application, workspaceFolder, VaultUtility.GetAttachedPath(workspaceFolder)))
					{
						// Abort if there was an error
						return;
					}
				}
				else if (null != VaultUtility.GetVaultFileFromWorkspacePath(this.Application, attachedPath))
				{
					// If the attachment was not requested, but it exists in the
					// Vault and is checked out to us, undo that check out.

					if (true == VaultUtility.CheckedOutToMe(this.Application, attachedPath))
					{
						if (false == VaultUtility.UndoCheckOutFile(this.Application, attachedPath))
						{
							// Abort if there was an error
							return;
						}
					}
				}

			}
			else if (true == performInitialCheckIn)
			{
				if (false == VaultUtility.AddFileToVault(this.Application, documentFilename, vaultDocumentFolder, workspaceFolder, false, commentsString))
				{
					// Abort if there was an error
					return;
				}

				if (true == createVisualizationAttachment)
				{
					Autodesk.Connectivity.WebServices.File attachedFile = VaultUtility.GetVaultFileFromWorkspacePath(this.Application, attachedPath);
					// It's possible that a previous sync has resulted
					// in the same attachment being fetched twice.
					// We remove the attachment from the Vault in case it already exists.
					if (null != attachedFile)
					{
						VaultUtility.DeleteFileFromVault(this.Application, attachedFile, vaultDocumentFolder);
					}

					// Upload the visualization attachment
					if (false == VaultUtility.AddFileToVault(this.Application, attachedPath, vaultDocumentFolder, VaultUtility.GetAttachedPath(workspaceFolder), true, commentsString))
					{
						// Abort if there was an error
						return;
					}

					// Add the attachment to the file
					if (false == VaultUtility.AddVisualizationAttachment(this.Application, workspaceFolder, VaultUtility.GetAttachedPath(workspaceFolder)))
					{
						// Abort if there was an error
						return;
					}
				}

				// We reset the document filename because we have
				// uploaded the saved file to the Vault.  We need to adjust the
				// name to point to the real file in the Vault.
				documentFilename = workspaceFolder;
				attachedPath = VaultUtility.GetAttachedPath(documentFilename);
			}

			if (true == keepFileCheckedOut)
			{
				// keep the document checked out
				Command vaultCheckoutCommand = this.Application.CommandManager.Commands[Names.Commands.CommandVaultCheckOut];

				// Set the command's execute context
				vaultCheckoutCommand.ExecuteContext = documentFilename;

				// Execute the command
				vaultCheckoutCommand.Execute();
			}
			else if (true == closeFileAndDeleteWorkingCopy)
			{
				if (null != activeDocument)
				{
					// Close the document
					activeDocument = VaultUtility.GetDocumentFromPath(this.Application, documentFilename);
					VaultUtility.CloseDocument(activeDocument);

					// Delete the file.  We don't want to keep a reference to the
					// file since our intent was to keep it off of our drive.
					VaultUtility.DeleteLocalFile(documentFilename);

					// Also need to delete the attachment reference
					if (null != attachedPath)
					{
						if (System.IO.File.Exists(attachedPath))
						{
							VaultUtility.DeleteLocalFile(attachedPath);
						}
					}
				}
			}
			else
			{
				// Open the document in the workspace after having checked it in
				VaultUtility.OpenDocument(this.Application, workspaceFolder);
			}

			#endregion
		}

		/// <summary>
		/// Uses a translator to export a visualization datafile for the current document.
		/// </summary>
		/// <param name="doc">Pointer to the current document.</param>
		/// <param name="fileName">Path to the new data file to be exported.</param>
		private void ExportToDWFFile(Autodesk.Catalyst.Components.Framework.Objects.Document doc, string fileName)
		{
			// The translator is chosen by the file name's extension from those that have both the
			// write and export capabilities.
			TranslatorFileRecognizer translatorRecognizer = new TranslatorFileRecognizer(TranslatorCapabilities.dwgWriteCapability | TranslatorCapabilities.exportCapability);
			translatorRecognizer.Recognize();
			Translator translator = translatorRecognizer.GetTranslator(fileName);
			TranslatorExportOptions exportOptions = translator.CreateExportOptions();
			exportOptions.FileName = fileName;
			exportOptions.Document = doc;
			translator.Export(exportOptions);
		}
	}

}

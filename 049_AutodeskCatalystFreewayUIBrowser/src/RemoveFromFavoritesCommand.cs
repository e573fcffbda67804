/*
 * Removes browser rows from a favorites folder through a context-menu command. ExecuteCommand
 * reads a context array, keeps the selected objects that the favorites folder contains, adds the
 * row the menu was opened on, and sends them all in one RemoveFromFavoritesRequest. It then ends
 * or aborts by the request's status and clears the selection. The command is enabled whenever a
 * document is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway;
using Autodesk.Catalyst.Freeway.Common;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.BrowserCommands.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.Browser.UI.BrowserControl;
using Autodesk.Catalyst.Freeway.Components.Browser.UI.CDV;
using Autodesk.Catalyst.Freeway.Components.Browser.UI.Properties;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FITag.UI.CDV;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.Components.FITag.Requests;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;

namespace Autodesk.Catalyst.Freeway.UI.BrowserCommands
{
    public class RemoveFromFavoritesCommand : FreewayCommand
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveFromFavoritesCommand" /> class.
        /// </summary>
        /// <param name="application">The application.</param>
        public RemoveFromFavoritesCommand(Application application)
            : base(application)
        {
            IsInteractorBased = false;
        }
        #endregion

        #region Destructors
        /// <summary>
        /// Finalizes an instance of the <see cref="RemoveFromFavoritesCommand" /> class.
        /// </summary>
        ~RemoveFromFavoritesCommand()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a unique string that identifies this command.
        /// </summary>
        /// <returns>The command identifier</returns>
        public override string UniqueIdentifier
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.RemoveFromFavoritesCommand;
            }
        }


        #endregion

        #region Commands

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="status">The status.</param>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {

            FreewayDocument document = this.Application.ActiveDocument as FreewayDocument;

            // ExecuteContext must be an object array of at least three items: index 1 holds the
            // favorites folder path and index 2 the row the menu was opened on.
            object[] context = this.ExecuteContext as object[];
            object source = context[0];
            PathedObject favPo = context[1] as PathedObject;
            PathedObject selGroupPo = context[2] as PathedObject;

            FreewayFavorites favorites = favPo.Object as FreewayFavorites;

            SelectionSet selSet = document.SelectionSet;

            // seedObjects collects the rows to remove; the clicked row is appended after the
            // filtered selection unless the list already contains it, so opening the menu on an
            // unselected row still removes that row.
            List<PathedObject> seedObjects = new List<PathedObject>();

            // Make sure that we do not remove row with checkboxes
            foreach (PathedObject po in selSet)
            {
                // Selected objects the favorites folder does not contain are left out, so a mixed
                // selection removes only favorites entries.
                if (favorites.IsInFavorites(po.Object as IFreewayBrowserObject))
                {
                    seedObjects.Add(po);
                }
            }

            // Make sure that we have a selected row as well
            if (!seedObjects.Contains(selGroupPo))
                seedObjects.Add(selGroupPo);

            {
                RemoveFromFavoritesRequest request = new RemoveFromFavoritesRequest(document, favorites, seedObjects);
                // The undo transaction is kept for ordinary favorites folders and not for a
                // refresh folder.
                request.KeepUndoTransaction = !favorites.IsRefreshFolder;
                document.ProcessChangeRequest(request, ref status);

                if (status.IsOK())
                {
                    this.EndCommand();
                }
                else
                {
                    this.AbortCommand();
                }

                // The selection is cleared after the command has ended or aborted, whatever the
                // status.
                document.SelectionSet.Clear();
            }
        }
        #endregion

        #region Enabling and UI
        /// <summary>
        /// Gets a value indicating whether this <see cref="RemoveFromFavoritesCommand"/> is enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Only an active document is required; the favorites folder and selection are not
                // checked here.
                return !(null == this.Application.ActiveDocument);
            }
        }
        #endregion
        #region Helper Functions
		public override bool IsSelectionUsed()
		{
			// Reports that the command reads the document selection, which ExecuteCommand filters
			// against the favorites folder.
			return true;
		}
		#endregion
		#region Types
		/// <summary>
		/// Sets the type of the command.
		/// </summary>
        protected override void SetCommandType()
        {
            // ContextMenu type, matching the context array this command reads from ExecuteContext.
            this.mCommandType = CommandType.ContextMenu;
        }
		#endregion
    }
}

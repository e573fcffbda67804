/*
 * Offers and runs a context-menu paste that adds the component instances on the Freeway clipboard
 * to a chosen target. The constructor subscribes a handler for context menus shown with nothing
 * selected; that handler asks the paste-objects command whether pasting is permitted. The
 * selection-based query offers the command only for one selected component instance. When the
 * command runs, CreateCommandInteractor picks the target and hands the work to a
 * PasteCompInstancesInteractor.
 */
using System;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// Object model required
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;


namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands
{
    internal class PasteNewComponentCommand : ClipboardCommand
    {
        #region Public Constructors

        public PasteNewComponentCommand(Autodesk.Catalyst.Components.Framework.Objects.Application app)
            : base(app)
        {
            // Assign an event handler to handle the non-selection based context menu query event
            CtxMenuManager.OnCtxMenuNonSelBasedQuery += CtxMenuManager_OnCtxMenuNonSelBasedQuery;
            this.IsInteractorBased = true;
        }

        #endregion

        #region Public Properties

        public override string UniqueIdentifier
        {
            get { return Names.Commands.PasteNewComponentCommand; }
        }

        #endregion

        #region Event Handling Functions

        private void CtxMenuManager_OnCtxMenuNonSelBasedQuery(CtxMenuNonSelBasedQuery queryCtx)
        {
            // The null pathed object makes this a query about the active document itself, since no
            // object is selected.
            BrowserClipboardQueryContext bCqCtx = new BrowserClipboardQueryContext(Application, Application.ActiveDocument, UniqueIdentifier, (PathedObject)null);

            PasteObjectsCommand pasteCmd = Application.CommandManager.Commands[Names.Commands.PasteObjectsCommand] as PasteObjectsCommand;

            // The paste-objects command decides permission, and the answer is read back from
            // IsPermitted on the same context, so both commands follow one rule.
            pasteCmd.ApplicationEvents_OnApplicationEventPastePermitted(bCqCtx);

            if (bCqCtx.IsPermitted == true)
            {
                queryCtx.AddInterest(new CtxMenuCmdInfo(UniqueIdentifier, (int)mCommandType));
            }
        }

        protected override void OnCtxMenuQuery(CtxMenuCmdQuery queryCtx)
        {
            // Nothing on the clipboard, or content other than component instances, means there is
            // nothing this command can paste.
            if (FreewayClipboard.SeedObjects.Count == 0)
            {
                return;
            }

            if (FreewayClipboard.ContentType != FreewayClipboard.ClipboardContentType.ComponentInstance)
            {
                return;
            }

            FreewayDocument document = Application.ActiveDocument as FreewayDocument;

            SelectionSet selObjects = document.SelectionSet;

            // Exactly one selected object is required: with none or with two selected instances,
            // no menu entry is added.
            if (selObjects.Count == 0 || selObjects.Count > 1)
            {
                return;
            }

            PathedObject currentObj = selObjects[0];

            bool allowCommand = false;

            if (currentObj.Object is ComponentInstance)
            {
                // An instance that was cut to the clipboard cannot also be the paste target, so
                // the command is withheld for it.
                foreach (PathedObject p in FreewayClipboard.CutObjects)
                {
                    if (p.Object == currentObj.Object)
                    {
                        return;
                    }
                }

                allowCommand = true;
            }

            if (allowCommand == true)
            {
                queryCtx.AddInterest(new CtxMenuCmdInfo(UniqueIdentifier, (int)mCommandType));
            }
        }

        #endregion

        #region Protected Methods

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;

            PathedObject targInstance = null;

            // A context supplied at execution, such as from a drop, takes priority over the
            // current selection.
            PasteCommandContext pasteCtx = ExecuteContext as PasteCommandContext;

            if (pasteCtx != null)
            {
                targInstance = pasteCtx.TargetInstance;
            }

            // The fallback uses the first selected object only if it is a ComponentInstance;
            // otherwise the target stays null and is passed on as null.
            if ((targInstance == null) || (targInstance.Object == null))
            {
                if (document.SelectionSet.Count > 0)
                {
                    if ((document.SelectionSet[0].Object) is ComponentInstance)
                    {
                        targInstance = document.SelectionSet[0];
                    }
                }
            }

            // DropPointPosition.Onto places the pasted instances onto the target rather than
            // beside it.
            return new PasteCompInstancesInteractor(Application, document, this, targInstance, true, BrowserUtil.DropPointPosition.Onto);
        }

        #endregion
    }
}

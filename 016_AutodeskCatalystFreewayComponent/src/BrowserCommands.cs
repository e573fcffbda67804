/*
 * Turns actions on browser tree nodes into application commands. Most methods first commit
 * whatever command the browser behavior has in progress. They then build a PathedObject for the
 * node, look up a command by id in the application's CommandManager and execute it. Arguments
 * reach the command in one of four ways: an object array passed to Execute, a context object such
 * as PasteCommandContext, a value set on ExecuteContext before a parameterless Execute, or entries
 * added beforehand to the document's SelectionSet, which several methods fill and some clear.
 * Pasting a cut item also checks a clipboard flag and raises a permission event before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Has no fields of its own. The only state these helpers share is the document's SelectionSet,
    /// the application clipboard and properties set on nodes, model objects and commands.
    /// </summary>
    static public class BrowserCommands
    {
        #region private utils

        /// <summary>
        /// Runs CutObjectsCommand with the array {document, node path, cutForDrag}. The flag is
        /// passed through unchanged, so the command alone decides how a cut for a drag differs from
        /// a menu cut.
        /// </summary>
        internal static void CutBrowserNode(BrowserNode targetNode, bool cutForDrag)
        {
            // Ends the browser's current command before a new one is started, as most methods in
            // this class do before touching paths or the selection.
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;
            // The command gets this path as its target; the selection set is left as it is.
            PathedObject target = targetNode.MakePathedObject();

            // Get and execute the command
            Command paste = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.CutObjectsCommand)];
            paste.Execute(new object[] { document, target, cutForDrag });
        }

        /// <summary>
        /// Runs ComponentSaveAsCommand with {document, node path, TestTag}, so whatever was stored
        /// in the node's TestTag travels with this single invocation.
        /// </summary>
        internal static void ComponentSaveAs(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;
            PathedObject target = targetNode.MakePathedObject();

            Command saveAs = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.ComponentSaveAsCommand)];
            object[] saveAsArgs = new object[] { document, target, targetNode.TestTag };
            // The tag is cleared after it is copied into the argument array and before Execute. A
            // later call therefore never reuses it, and it is already cleared if the command
            // throws.
            targetNode.TestTag = null;
            saveAs.Execute(saveAsArgs);
        }

        /// <summary>
        /// Uses PasteObjectsCommand as the invoked id. The overload below always executes
        /// PasteObjectsCommand; the id given here is only recorded in the paste context.
        /// </summary>
        internal static void PasteBrowserNode(BrowserNode source, BrowserNode targetNode, BrowserUtil.DropPointPosition pos)
        {
            string invokedCmdId = (Names.Commands.PasteObjectsCommand);
            PasteBrowserNode(source, targetNode, pos, invokedCmdId);
        }

        /// <summary>
        /// Pastes a new component into the node. The position is always Into, and there is neither
        /// a source path nor a source parent, because the content does not come from a browser
        /// node.
        /// </summary>
        internal static void PasteNewCompBrowserNode(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;
            PathedObject target = targetNode.MakePathedObject();

            // Get and execute the command
            string invokedCmdId = (Names.Commands.PasteNewComponentCommand);
            Command paste = targetNode.Browser.Application.CommandManager.Commands[invokedCmdId];
            // A node without a parent gives a null target parent instead of a path.
            PathedObject targetParent = targetNode.Parent == null ? null : targetNode.Parent.MakePathedObject();
            PathedObject sourceParent = null;
            PasteCommandContext contextObject = new PasteCommandContext(document, invokedCmdId, BrowserUtil.DropPointPosition.Into, target, targetParent, sourceParent, null);

            paste.Execute(contextObject);
        }

        /// <summary>
        /// Main paste path. The document and command come from the source node's browser, while the
        /// target path, the commit and the permission query use the target node. The command
        /// executed is always PasteObjectsCommand; invokedCmdId only reaches the context, so
        /// callers can label the paste (for example a drag) without changing which command runs.
        /// </summary>
        internal static void PasteBrowserNode(BrowserNode source, BrowserNode targetNode, BrowserUtil.DropPointPosition pos, string invokedCmdId)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = source.Browser.Document;
            PathedObject target = targetNode.MakePathedObject();

            // Get and execute the command
            Application application = source.Browser.Application;
            // The clipboard must be a FreewayClipboard here, since its IsCut flag is read directly
            // on the next line.
            FreewayClipboard clipboard = application.Clipboard as FreewayClipboard;
            // Only a cut needs permission; a copy skips the query and pastes at once.
            if (clipboard.IsCut)
            {
                string cmdId = Names.Commands.PasteObjectsCommand;
                // The query always names PasteObjectsCommand and the application's active
                // document, not invokedCmdId or the source browser's document, and it carries the
                // target node's model object.
                BrowserClipboardQueryContext queryContext = new BrowserClipboardQueryContext(application, application.ActiveDocument, cmdId, targetNode.ModelObject);
                // Starts as denied. Unless handling of the event sets IsPermitted to true, the
                // method returns without pasting, and the cut content stays on the clipboard
                // untouched by this call.
                queryContext.IsPermitted = false;
                application.ApplicationEvents.FireClipboardPastePermitted(queryContext);
                if (!queryContext.IsPermitted)
                    return;
            }
            Command paste = source.Browser.Application.CommandManager.Commands[(Names.Commands.PasteObjectsCommand)];
            // Parents are optional. A top-level target or source gives null, while the source's
            // own path is always built.
            PathedObject targetParent = targetNode.Parent == null ? null : targetNode.Parent.MakePathedObject();
            PathedObject sourceParent = source.Parent == null ? null : source.Parent.MakePathedObject();
            // One context carries everything the paste needs: document, invoked id, drop position,
            // target path and its parent, source parent and source path.
            PasteCommandContext contextObject = new PasteCommandContext(document, invokedCmdId, pos, target, targetParent, sourceParent, source.MakePathedObject());

            paste.Execute(contextObject);
        }

        /// <summary>
        /// Pastes geometry into the node through PasteAutoCADGeomCommand. The position is fixed at
        /// Into, and both source parent and source path are null, because nothing is dragged from
        /// the browser.
        /// </summary>
        internal static void PasteAcadGeomBrowserNode(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;
            PathedObject target = targetNode.MakePathedObject();

            // Get and execute the command
            string invokedCmdId = (Names.Commands.PasteAutoCADGeomCommand);
            Command paste = targetNode.Browser.Application.CommandManager.Commands[invokedCmdId];
            PathedObject targetParent = targetNode.Parent == null ? null : targetNode.Parent.MakePathedObject();
            PasteCommandContext contextObject = new PasteCommandContext(document, invokedCmdId, BrowserUtil.DropPointPosition.Into, target, targetParent, null, null);

            paste.Execute(contextObject);
        }

        /// <summary>
        /// Runs IsolateComponentCommand with a context holding the document and the node's path.
        /// </summary>
        internal static void IsolateBrowserNode(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;
            PathedObject target = targetNode.MakePathedObject();

            // Get and execute the command
            Command isolate = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.IsolateComponentCommand)];
            IsolateComponentCommandContext contextObject = new IsolateComponentCommandContext(document, target);

            isolate.Execute(contextObject);
        }

        /// <summary>
        /// Unisolating needs only the document, so the node is used just to reach its browser; no
        /// path is built.
        /// </summary>
        internal static void UnIsolateBrowserNode(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;

            // Get and execute the command
            Command unIsolate = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.UnIsolateComponentCommand)];
            UnIsolateComponentCommandContext contextObject = new UnIsolateComponentCommandContext(document);

            unIsolate.Execute(contextObject);
        }

        /// <summary>
        /// Acts only on body nodes; any other node type does nothing after the commit. The body's
        /// path is extended to its first face, that path is added to the selection, and the same
        /// path object is passed to ThickenCommand.
        /// </summary>
        internal static void ThickenCommand(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;
            SelectionSet set = document.SelectionSet;
            PathedObject pathedObject = targetNode.MakePathedObject();
            if (pathedObject.Object is FreewayBody)
            {
                FreewayBody body = pathedObject.Object as FreewayBody;
                // Example: a path ending at a body becomes body, Faces, then the first face pushed
                // in the loop below.
                pathedObject.Push(body.Faces);
                // The break leaves the loop after one face, so only the first face is selected.
                // With no faces, nothing is added to the selection, yet the command still runs
                // with a path ending at the Faces collection.
                foreach (FreewayFace surface in body.Faces)
                {
                    pathedObject.Push(surface);
                    set.Add(pathedObject);
                    break;
                }

                Command thickenCmd = targetNode.Browser.Application.CommandManager.Commands[Names.Commands.ThickenCommand];
                thickenCmd.Execute(pathedObject);

            }
        }

        /// <summary>
        /// Acts only on body nodes. It adds the body path to the selection and passes that same
        /// path to UnstitchCommand.
        /// </summary>
        internal static void UnstitchCommand(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;
            SelectionSet set = document.SelectionSet;
            PathedObject pathedObject = targetNode.MakePathedObject();
            if (pathedObject.Object is FreewayBody)
            {
                set.Add(pathedObject);
                // Unstitch command will ask for the rebuild. No need to rebuild a document here.
                Command unStitchCmd = targetNode.Browser.Application.CommandManager.Commands[Names.Commands.UnstitchCommand];
                unStitchCmd.Execute(pathedObject);
            }
        }

        /// <summary>
        /// Works for any node type. It differs from unstitch in checking membership first, so a
        /// path already selected is not added a second time.
        /// </summary>
        internal static void StitchCommand(BrowserNode targetNode)
        {
            // Prepare for command execution - the document and target
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            Document document = targetNode.Browser.Document;
            SelectionSet set = document.SelectionSet;
            PathedObject pathedObject = targetNode.MakePathedObject();
            if (!set.Contains(pathedObject))
            {
                set.Add(pathedObject);
            }

            // Get and execute the command
            Command stitchCmd = targetNode.Browser.Application.CommandManager.Commands[Names.Commands.StitchCommand];
            stitchCmd.Execute(pathedObject);
        }

        /// <summary>
        /// Selects the bodies below a surface group collection, a single surface group or a body,
        /// then always runs ValidateCommand with the node's own path. For any other node type
        /// nothing is selected, but the command still executes.
        /// </summary>
        internal static void ValidateCommand(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;
            SelectionSet set = document.SelectionSet;
            PathedObject pathedObject = targetNode.MakePathedObject();
            if (pathedObject.Object is FreewaySurfaceGroups)
            {
                FreewaySurfaceGroups SufaceGroups = pathedObject.Object as FreewaySurfaceGroups;
                foreach (FreewayBody Body in SufaceGroups.Bodies)
                {
                    // Each body is added under a new PathedObject built from the group path with
                    // the body pushed on, so the selected path ends at that body.
                    PathedObject pObject = new PathedObject(pathedObject);
                    pObject.Push(Body);
                    set.Add(pObject);
                }
            }
            else if (pathedObject.Object is FreewaySurfaceGroup)
            {
                FreewaySurfaceGroup SufaceGroup = pathedObject.Object as FreewaySurfaceGroup;
                foreach (FreewayBody Body in SufaceGroup.Bodies)
                {
                    PathedObject pObject = new PathedObject(pathedObject);
                    pObject.Push(Body);
                    set.Add(pObject);
                }
            }
            else if (pathedObject.Object is FreewayBody)
            {
                // For a body, its own path already ends with the body, so a copy of it is
                // selected as it is. The command still gets the original path.
                PathedObject pObject = new PathedObject(pathedObject);
                set.Add(pObject);
            }

            Command validateCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.ValidateCommand)];
            validateCmd.Execute(pathedObject);
        }

        /// <summary>
        /// Runs MoveToGroupCommand only for a surface group node and leaves the selection
        /// untouched.
        /// </summary>
        internal static void MoveToGroupCommand(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            PathedObject pathedObject = targetNode.MakePathedObject();
            if (pathedObject.Object is FreewaySurfaceGroup)
            {
                Command moveToGroupCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.MoveToGroupCommand)];
                moveToGroupCmd.Execute(pathedObject);
            }
        }

        /// <summary>
        /// The only method here that checks the node, its browser and the document for null before
        /// starting, and the only one that checks the looked-up command for null.
        /// </summary>
        internal static void NewSketchCommand(BrowserNode targetNode)
        {
            if (targetNode != null && targetNode.Browser != null && targetNode.Browser.Document != null)
            {
                targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

                Document document = targetNode.Browser.Document;
                SelectionSet set = document.SelectionSet;
                PathedObject pathedObject = targetNode.MakePathedObject();
                // Only work plane nodes start a sketch. The plane goes into the selection as a new
                // PathedObject, and the command receives the original path.
                if (pathedObject.Object is FreewayWorkPlane)
                {
                    PathedObject wpObject = new PathedObject(pathedObject);
                    set.Add(wpObject);
                    Command newSketchCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.NewSketchCommand)];
                    if (newSketchCmd != null)
                    {
                        newSketchCmd.Execute(pathedObject);
                    }
                }
            }
        }

        /// <summary>
        /// Either removes an item from a favorites folder or deletes the selection. In both cases
        /// the target is first added to the selection set.
        /// </summary>
        internal static void DeleteBrowserNode(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            // Prepare for command execution - the document and target
            Document document = targetNode.Browser.Document;
            SelectionSet set = document.SelectionSet;
            // When the node's model object is a favorites entry, the selection is cleared so that
            // earlier selections are not acted on together with it.
            if (targetNode.ModelObject != null)
            {
                FreewayFavorites Favorites = targetNode.ModelObject.Object as FreewayFavorites;
                if (Favorites != null)
                {
                    set.Clear();
                }
            }

            PathedObject target = targetNode.MakePathedObject();
            set.Add(target);

            // remove selected top component nodes from selection set.
            foreach (var item in targetNode.Browser.SelectedNodes)
            {
                // Top component nodes are removed from the set by their ModelObject. Example:
                // deleting a selected top component node adds its path and then removes it again,
                // so it is not deleted.
                if (item is TopBrowserComponentNode)
                {
                    set.Remove(item.ModelObject);
                }
            }
            Command favCmd = null;

            // A non-folder child of a folder node is removed from favorites by passing the
            // parent's model object, and the method returns before DeleteCommand. The selection
            // changes made above remain in place.
            if (targetNode.Parent is FolderNode && !(targetNode is FolderNode))
            {
                favCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.RemoveFromFavoritesCommand)];
                favCmd.Execute(targetNode.Parent.ModelObject);
                return;
            }

            // Get and execute the command
            favCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.DeleteCommand)];
            // The delete command receives only the document; the target reaches it only through
            // the selection set built above.
            favCmd.Execute(document);
        }

        /// <summary>
        /// Only feature objects are dissolved. This method reads the application's active document
        /// instead of the browser's. When that document has a selection set, the target is added to
        /// it once and the command runs with no argument; otherwise the model object is passed
        /// directly.
        /// </summary>
        internal static void ExecuteDisolveFeature(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            IFreewayFeatureObject feature = targetNode.ModelObject.Object as IFreewayFeatureObject;
            if (feature == null)
                return;

            Command addFavorite = null;
            addFavorite = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.DisolveFeatureCommand)];

            Document document = targetNode.Browser.Application.ActiveDocument;
            SelectionSet set = document.SelectionSet;
            if (set != null)
            {
                PathedObject target = targetNode.MakePathedObject();
                if (!set.Contains(target))
                {
                    set.Add(target);
                }

                addFavorite.Execute();
            }
            else
            {
                addFavorite.Execute(targetNode.ModelObject);
            }

        }
        /// <summary>
        /// Runs DissolveAllFeaturesCommand on the node's model object without checking its type,
        /// and does nothing if the command id is not registered.
        /// </summary>
        internal static void ExecuteDissolveFeatures(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            Command addFavorite = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.DissolveAllFeaturesCommand)];
            if (addFavorite != null)
            {
                addFavorite.Execute(targetNode.ModelObject);
            }
        }

        /// <summary>
        /// Only pattern occurrence objects are suppressed; any other model object returns after the
        /// commit.
        /// </summary>
        internal static void ExecuteSuppressOccurrence(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            IFreewayPatternOccurrenceObject occurrence = targetNode.ModelObject.Object as IFreewayPatternOccurrenceObject;
            if (occurrence == null)
                return;

            Command addFavorite = null;
            addFavorite = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.SuppressPatternOccurrenceCommand)];
            addFavorite.Execute(targetNode.ModelObject);
        }

        /// <summary>
        /// Returns without executing when the node yields no path or the browser has no document.
        /// The path reaches the command as a one-element ExecuteContext array, and Execute itself
        /// takes no argument.
        /// </summary>
        internal static void SliceGraphicsBrowserCmd(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            PathedObject target = targetNode.MakePathedObject();
            Document document = targetNode.Browser.Document;
            if (target == null || document == null)
                return;

            Command cmd = document.Application.CommandManager.Commands[(Names.Commands.SliceGraphicsCommand)];
            object[] cmdArgs = { target };
            cmd.ExecuteContext = cmdArgs;
            cmd.Execute();
        }

        /// <summary>
        /// The node must be a BrowserAssyConstraintNode, as it is cast with no check. The
        /// occurrence path from the root is assigned to the constraint's model object before
        /// PathedObjectForSelection1 and 2 are called. The arguments are {node path, first
        /// selection path, second selection path}.
        /// </summary>
        internal static void AssemblyEditConstraintCmd(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            PathedObject target = targetNode.MakePathedObject();
            Document document = targetNode.Browser.Document;
            BrowserAssyConstraintNode constraintNode = targetNode as BrowserAssyConstraintNode;
            PathedObject occPathFromRoot = constraintNode.GetBrowserOccurencePath();
            (constraintNode.ModelObject.Object as IFreewayBrowserContextForConstraint).SetPathFromRootToParent = occPathFromRoot;
            object[] cmdArgs = { target, (constraintNode.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection1(), (constraintNode.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection2() };
            // A suppressed constraint is not edited. The path assignment above has still been made
            // in that case.
            if ((constraintNode.ModelObject.Object as IFreewayBrowserContextForConstraint).IsSuppressed() == false)
            {
                Command cmd = document.Application.CommandManager.Commands[(Names.Commands.AssyEditConstraintCommand)];
                cmd.ExecuteContext = cmdArgs;
                cmd.Execute((document));
            }
        }

        /// <summary>
        /// Unlike most methods, this one does not commit the current command. The node path goes in
        /// a one-element ExecuteContext array and the document is passed to Execute.
        /// </summary>
        internal static void AssemblySuppressConstraintCmd(BrowserNode targetNode)
        {
            PathedObject target = targetNode.MakePathedObject();
            Document document = targetNode.Browser.Document;

            object[] cmdArgs = { target };
            Command cmd = document.Application.CommandManager.Commands[(Names.Commands.AssySuppressConstraintCommand)];
            cmd.ExecuteContext = cmdArgs;
            cmd.Execute((document));
        }

        /// <summary>
        /// Same pattern as suppressing a constraint: no commit, the path in ExecuteContext, the
        /// document to Execute.
        /// </summary>
        internal static void AssemblyGroundComponentCmd(BrowserNode targetNode)
        {
            PathedObject target = targetNode.MakePathedObject();
            Document document = targetNode.Browser.Document;

            object[] cmdArgs = { target };
            Command cmd = document.Application.CommandManager.Commands[(Names.Commands.GroundComponentCommand)];
            cmd.ExecuteContext = cmdArgs;
            cmd.Execute((document));
        }

        /// <summary>
        /// Passes {node path, TestTag} as ExecuteContext. As in ComponentSaveAs, the tag is cleared
        /// before the command runs, so it applies to this one insertion. No commit is made first.
        /// </summary>
        internal static void InsertInComponentCmd(BrowserNode targetNode)
        {
            PathedObject target = targetNode.MakePathedObject();
            Document document = targetNode.Browser.Document;

            object[] cmdArgs = { target, targetNode.TestTag };
            targetNode.TestTag = null;
            Command cmd = document.Application.CommandManager.Commands[(Names.Commands.InsertComponentMoveCommand)];
            cmd.ExecuteContext = cmdArgs;
            cmd.Execute((document));
        }

        /// <summary>
        /// Runs any command by id with {document, node path, drop position}. InvocationMethod is
        /// set to "Browser Menu" only while Execute runs and is reset to an empty string after it
        /// returns.
        /// </summary>
        internal static void ExecuteBrowserCommand(String CommandID, BrowserNode targetNode, BrowserUtil.DropPointPosition pos)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            PathedObject target = targetNode.MakePathedObject();
            Document document = targetNode.Browser.Document;
            Command cmd = document.Application.CommandManager.Commands[(CommandID)];
            object[] cmdArgs;
            cmdArgs = new object[3];
            cmdArgs[0] = document;
            cmdArgs[1] = target;
            cmdArgs[2] = pos;

            cmd.InvocationMethod = "Browser Menu";
            cmd.Execute(cmdArgs);
            cmd.InvocationMethod = string.Empty;
        }

        /// <summary>
        /// Same as the three-argument form, with contextCmdId added as a fourth array element. It
        /// does not set InvocationMethod.
        /// </summary>
        internal static void ExecuteBrowserCommand(String CommandID, BrowserNode targetNode, BrowserUtil.DropPointPosition pos, String contextCmdId)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            PathedObject target = targetNode.MakePathedObject();
            Document document = targetNode.Browser.Document;
            Command cmd = document.Application.CommandManager.Commands[(CommandID)];
            object[] cmdArgs;
            cmdArgs = new object[4];
            cmdArgs[0] = document;
            cmdArgs[1] = target;
            cmdArgs[2] = pos;
            cmdArgs[3] = contextCmdId;
            cmd.Execute(cmdArgs);
        }
        /// <summary>
        /// Two-element form {document, node path} with no drop position. The visibility helper
        /// below relies on it.
        /// </summary>
        internal static void ExecuteBrowserCommand(String CommandID, BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();

            PathedObject target = targetNode.MakePathedObject();
            Document document = targetNode.Browser.Document;
            Command cmd = document.Application.CommandManager.Commands[(CommandID)];
            object[] cmdArgs;
            cmdArgs = new object[2];
            cmdArgs[0] = document;
            cmdArgs[1] = target;
            cmd.Execute(cmdArgs);
        }

        /// <summary>
        /// Clears the selection and selects the node's ModelObject, so a visibility command sees
        /// only this node. It does not commit itself; the commit happens inside
        /// ExecuteBrowserCommand, after the selection has changed.
        /// </summary>
        internal static void ExecuteVisibliltyCommand(String CommandID, BrowserNode targetNode)
        {
            SelectionSet selSet = targetNode.Browser.Document.SelectionSet;
            selSet.Clear();
            PathedObject target = targetNode.ModelObject;
            selSet.Add(target);
            ExecuteBrowserCommand(CommandID, targetNode);
        }


        /// <summary>
        /// Passes the node path directly to NewFavoriteFolderCommand, the node being where the
        /// folder is created.
        /// </summary>
        internal static void NewFavoriteFolderCommand(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            Document document = targetNode.Browser.Document;
            PathedObject target = targetNode.MakePathedObject();

            Command command = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.NewFavoriteFolderCommand)];
            command.Execute(target);
        }

        /// <summary>
        /// Passes the node path directly to NewGroupCommand.
        /// </summary>
        internal static void NewGroupCommand(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            Document document = targetNode.Browser.Document;
            PathedObject target = targetNode.MakePathedObject();

            Command command = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.NewGroupCommand)];
            command.Execute(target);
        }

        /// <summary>
        /// Removes a node from favorites by passing {document, parent path, node path}. The node
        /// used must have a parent, since its parent's path is always built.
        /// </summary>
        internal static void RemoveFromFavoritesCommand(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            BrowserNode browserNode = targetNode;
            // A search folder holding only this entity is removed as a whole.
            FolderNode parentNode = targetNode.Parent as FolderNode;
            if (parentNode != null)
            {
                FreewayFavorites nodeObj = parentNode.MakePathedObject().Object as FreewayFavorites;
                // Example: a search tag folder whose only child is this node is removed as a whole
                // from its own parent; with two children, only the node goes. While
                // IsRefreshFolder is true the folder is kept even when it becomes empty.
                if (nodeObj.IsRefreshFolder == false && parentNode.IsSearchTagFolder && parentNode.Children.Count() == 1)
                {
                    browserNode = parentNode;
                }
            }
            Document document = browserNode.Browser.Document;
            PathedObject parent = browserNode.Parent.MakePathedObject();
            PathedObject target = browserNode.MakePathedObject();

            Command command = document.Application.CommandManager.Commands[(Names.Commands.RemoveFromFavoritesCommand)];
            object[] cmdArgs = { document, parent, target };
            command.Execute(cmdArgs);
        }

        /// <summary>
        /// Adds the view's model object to the selection without clearing it, then runs
        /// RedefineNamedViewCommand with no argument.
        /// </summary>
        internal static void RedefineNamedViewCommand(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            Document document = targetNode.Browser.Document;
            SelectionSet set = document.SelectionSet;
            PathedObject target = targetNode.ModelObject;
            set.Add(target);

            Command command = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.RedefineNamedViewCommand)];
            command.Execute();
        }

        /// <summary>
        /// The folder path itself is set as ExecuteContext, not wrapped in an array as the
        /// constraint commands do.
        /// </summary>
        internal static void AddSearchEntitiesToFavoritesCommand(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            PathedObject target = targetNode.MakePathedObject();

            Command command = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.AddSearchEntToFavoritesCommand)];
            command.ExecuteContext = target;
            command.Execute();
        }



        /// <summary>
        /// The three feature type changes differ only in command id; each passes the node's model
        /// object unchanged.
        /// </summary>
        internal static void ExecuteChangeFeatureToRevolve(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            Command softEdit = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.ChangeFeatureToRevolveCommand)];
            softEdit.Execute(targetNode.ModelObject);
        }

        /// <summary>
        /// Same as the revolve change, using ChangeFeatureToExtrudeCommand.
        /// </summary>
        internal static void ExecuteChangeFeatureToExtrude(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            Command softEdit = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.ChangeFeatureToExtrudeCommand)];
            softEdit.Execute(targetNode.ModelObject);
        }

        /// <summary>
        /// Same as the revolve change, using ChangeFeatureToHoleCommand.
        /// </summary>
        internal static void ExecuteChangeFeatureToHole(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            Command softEdit = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.ChangeFeatureToHoleCommand)];
            softEdit.Execute(targetNode.ModelObject);
        }

        /// <summary>
        /// Runs no command. For a cut or copy id on a FreewayFeature node, it sets
        /// IsCopyFeatureNode on that feature's application clipboard so that a later paste can see
        /// the feature came from a browser node; nothing here resets the flag.
        /// </summary>
        internal static void ConfigFeatureObject(String CommandID, BrowserNode targetNode)
        {
            if (CommandID == Names.Commands.CutObjectsCommand || CommandID == Names.Commands.CopyObjectsCommand)
            {

                FreewayFeature f = targetNode.ModelObject.Object as FreewayFeature;
                if (f != null)
                {
                    // cut or copy performed at browser node level, set it to true so that can be used while pasting the object
                    FreewayClipboard clipboard = (FreewayClipboard)f.Component.Application.Clipboard;
                    clipboard.IsCopyFeatureNode = true;
                }
            }
        }

        /// <summary>
        /// ExecuteAppearance - opens appearance dialog, the browser pathedobject has to be added to the selections Set.
        /// </summary>
        /// <param name="targetNode"></param>
        internal static void ExecuteAppearance(BrowserNode targetNode)
        {
            // Bodies, mesh bodies and component instances are selected through the node. A surface
            // group has each of its bodies added under the group path, followed by a redraw. Other
            // types add nothing, and the selection is not cleared. MaterialCommand then runs with
            // no argument for every node type.
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            if (targetNode.ModelObject.Object is FreewayBody || targetNode.ModelObject.Object is FreewayMeshBody || targetNode.ModelObject.Object is FreewayComponentInstance)
            {
                targetNode.SelectObject();
            }
            else
            {
                Document document = targetNode.Browser.Document;
                SelectionSet set = document.SelectionSet;
                PathedObject pathedObject = targetNode.MakePathedObject();
                if (pathedObject.Object is FreewaySurfaceGroup)
                {
                    FreewaySurfaceGroup SufaceGroup = pathedObject.Object as FreewaySurfaceGroup;
                    foreach (FreewayBody Body in SufaceGroup.Bodies)
                    {
                        PathedObject pObject = new PathedObject(pathedObject);
                        pObject.Push(Body);
                        set.Add(pObject);
                    }
                    document.Draw();
                }
            }
            {
                Command strokeCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.MaterialCommand)];
                strokeCmd.Execute();
            }
        }

        /// <summary>
        /// Selects the node's object and runs RemoveAppearanceCommand with no argument.
        /// </summary>
        internal static void ExecuteRemoveAppearance(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            targetNode.SelectObject();
            Command strokeCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.RemoveAppearanceCommand)];
            strokeCmd.Execute();
        }

        /// <summary>
        /// Rebuilds a search folder by removing its face set entries and running
        /// AddSearchEntToFavoritesCommand on the folder path again. The node's model object must be
        /// a FreewayFavorites.
        /// </summary>
        internal static void RefreshFavoriteFolder(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            FreewayFavorites searchFolder = targetNode.MakePathedObject().Object as FreewayFavorites;
            // Set before any removal, so RemoveFromFavoritesCommand removes each entry on its own
            // and never the folder itself, even when the last entry goes.
            searchFolder.IsRefreshFolder = true;
            PathedObject searchFoldertarget = targetNode.MakePathedObject();
            // remove face set references from favorites.
            if (targetNode.Children != null)
            {
                // The children are copied to a list first, so the loop does not enumerate Children
                // while entries are being removed.
                List<BrowserNode> childList = targetNode.Children.ToList();
                foreach (var item in childList)
                {
                    // Example: a folder holding three face set nodes and one other node gets three
                    // removals; the other node is left in place.
                    if (item is BrowserFaceSetNode)
                        RemoveFromFavoritesCommand(item);
                }
            }
            {
                Command command = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.AddSearchEntToFavoritesCommand)];
                command.ExecuteContext = searchFoldertarget;
                command.Execute();
                // The flag is reset only after the search entities have been added again. Removals
                // made later then return to the single-entry folder rule.
                searchFolder.IsRefreshFolder = false;
                targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            }
        }

        /// <summary>
        /// Each canvas action below follows the same order: commit, select the node's object
        /// through the node, then run its canvas command with no argument, so the command works
        /// from that selection.
        /// </summary>
        internal static void ExecuteCanvasEdit(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            targetNode.SelectObject();
            Command canvasCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.CommandEditCanvas)];
            canvasCmd.Execute();
        }
        /// <summary>
        /// Same order as the canvas edit, using CommandCanvasTransparency.
        /// </summary>
        internal static void ExecuteCanvasTransparency(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            targetNode.SelectObject();
            Command canvasCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.CommandCanvasTransparency)];
            canvasCmd.Execute();
        }

        /// <summary>
        /// Same order as the canvas edit, using CommandCanvasCalibrate.
        /// </summary>
        internal static void ExecuteCanvasCalibrate(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            targetNode.SelectObject();
            Command canvasCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.CommandCanvasCalibrate)];
            canvasCmd.Execute();
        }

        /// <summary>
        /// Same order as the canvas edit, using CommandCanvasBackGround.
        /// </summary>
        internal static void ExecuteCanvasBackGround(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            targetNode.SelectObject();
            Command canvasCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.CommandCanvasBackGround)];
            canvasCmd.Execute();
        }

        /// <summary>
        /// Same order as the canvas edit, using CommandUpdateCanvas.
        /// </summary>
        internal static void ExecuteCanvasUpdate(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            targetNode.SelectObject();
            Command canvasCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.CommandUpdateCanvas)];
            canvasCmd.Execute();
        }

        /// <summary>
        /// Same order as the canvas edit, using CommandEditCanvasInAliasSketch.
        /// </summary>
        internal static void ExecuteCanvasEditInAliasSketch(BrowserNode targetNode)
        {
            targetNode.Browser.BrowserControlBehavior.CommitCurrentCommand();
            targetNode.SelectObject();
            Command canvasCmd = targetNode.Browser.Application.CommandManager.Commands[(Names.Commands.CommandEditCanvasInAliasSketch)];
            canvasCmd.Execute();
        }

        #endregion private utils
    }
}

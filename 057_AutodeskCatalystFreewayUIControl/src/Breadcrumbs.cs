/*
 * Shows the current selection as a row of clickable crumbs in the middle of the status bar, and
 * lets a click on a crumb reselect the object at that point of the selection path. Breadcrumbs
 * rebuilds the whole row when a selection is made or removed or a document is activated. It walks
 * the single selected path from its root and adds a separator and a button for each recognised
 * object. Each button carries a SelectPathedObjectAction as its command parameter and shares one
 * RibbonItemCommandHandler, which runs either a Command or an IAction found on the clicked item.
 * The crumb list is the only state kept between rebuilds, and it is what lets the previous row be
 * removed before a new one is built.
 */
using System;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.UI.Hosts.Objects.Standard;
using Autodesk.Windows;
using System.Windows.Input;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.StatusBar.Properties;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Framework.Selections;
using Commands = Autodesk.Catalyst.Components.Interfaces.Names.Commands;

namespace Autodesk.Catalyst.Freeway.UI.Controls.StatusBar
{
    /// <summary>
    /// Parameterless operation that a ribbon item can carry as its command parameter in place of a
    /// Command; RibbonItemCommandHandler treats any item carrying one as always executable.
    /// </summary>
    public interface IAction
    {
        void Execute();
    }

    /// <summary>
    /// Shared ICommand for ribbon items: the parameter is the clicked RibbonCommandItem, and the
    /// type of its CommandParameter decides what happens.
    /// </summary>
    public class RibbonItemCommandHandler : ICommand
    {
        internal RibbonItemCommandHandler(Application application)
        {
            mApplication = application;
        }

        /// <summary>
        /// Returns null when the parameter isn't a RibbonCommandItem or its CommandParameter isn't
        /// a Command, so callers fall through to the IAction case.
        /// </summary>
        private Command GetCommand(object parameter)
        {
            RibbonCommandItem ribbonCommandItem = parameter as RibbonCommandItem;
            if (ribbonCommandItem == null)
            {
                return null;
            }

            Command command = ribbonCommandItem.CommandParameter as Command;
            return command;
        }

        private IAction GetAction(object parameter)
        {
            RibbonCommandItem ribbonCommandItem = parameter as RibbonCommandItem;
            if (ribbonCommandItem == null)
            {
                return null;
            }

            IAction action = ribbonCommandItem.CommandParameter as IAction;
            return action;
        }

        #region ICommand Members

        /// <summary>
        /// A Command takes precedence and reports its own Enabled state; an IAction is always
        /// executable; anything else, including a null parameter, cannot execute.
        /// </summary>
        bool ICommand.CanExecute(object parameter)
        {
            Command command = GetCommand(parameter);
            if (command != null)
            {
                return command.Enabled;
            }

            IAction action = GetAction(parameter);
            if (action != null)
            {
                return true;
            }

            return false;
        }

        event EventHandler ICommand.CanExecuteChanged
        {
            add { mEventCanExecuteChanged += value; }
            remove { mEventCanExecuteChanged -= value; }
        }

        /// <summary>
        /// Uses the same precedence as CanExecute: a Command is executed and the IAction lookup is
        /// skipped, and with neither the click does nothing.
        /// </summary>
        void ICommand.Execute(object parameter)
        {
            Command command = GetCommand(parameter);
            if (command != null)
            {
                command.Execute();
                return;
            }

            IAction action = GetAction(parameter);
            if(action != null)
            {
                action.Execute();
            }
        }

        #endregion

        private EventHandler mEventCanExecuteChanged;

        private Application mApplication;
    }

    // The breadcrumbs are the buttons in the status bar that represent the
    // current selection.
    public class Breadcrumbs
    {
        /// <summary>
        /// All three subscriptions call GenerateCrumbs, so the row is rebuilt from scratch on every
        /// selection, unselection and document activation; the handler passed in becomes the
        /// command handler of every crumb button.
        /// </summary>
        public Breadcrumbs(Application application, RibbonItemCommandHandler ribbonItemCommandHandler)
        { 
            mApplication = application;
            
            mApplication.EventManager.SelectionEvents.OnSelectionEventSelect +=
                   new SelectionEventContextHandler(SelectionEvents_OnSelectionEventSelect);

            mApplication.EventManager.SelectionEvents.OnSelectionEventUnSelect +=
                   new SelectionEventContextHandler(SelectionEvents_OnSelectionEventUnSelect);
 
             mApplication.EventManager.DocumentEvents.OnDocumentEventActivated +=
                   new DocumentEventContextHandler(DocumentEvents_OnDocumentEventActivated);

             mRibbonItemCommandHandler = ribbonItemCommandHandler;
        }

        void DocumentEvents_OnDocumentEventActivated(DocumentEventContext context)
        {
            GenerateCrumbs();
        }

        void SelectionEvents_OnSelectionEventSelect(SelectionEventContext context)
        {
            GenerateCrumbs();
        }

        void SelectionEvents_OnSelectionEventUnSelect(SelectionEventContext context)
        {
            GenerateCrumbs();
        }

        /// <summary>
        /// Removes every separator, label and button added since the last clear from the status bar
        /// and empties the list, so each rebuild starts from an empty middle area.
        /// </summary>
        private void ClearCrumbs()
        {
            StandardHostSupportForStatusBarProxy sb = mApplication.MDIParent.ControlSupport.SupportForStatusBar as StandardHostSupportForStatusBarProxy;
            foreach (RibbonItem each in mCrumbs)
            {
                sb.RemoveMiddleItem(each);
            }
            mCrumbs.Clear();
        }

        /// <summary>
        /// Adds crumbs for one object of the selection path; currentPath already ends with obj.
        /// Returns true only for work planes, axes, points and 3D dimensions, which tells
        /// GenerateCrumbs to stop walking the path there. FreewayComponent objects and bodies whose
        /// BodyType isn't Body get no crumb.
        /// </summary>
        private bool AddObjectToStatusBar(object obj, PathedObject currentPath, StandardHostSupportForStatusBarProxy sb)
        {
            bool addObj = false;
            bool isPointAxsis = false;
            string bname = string.Empty;

            if (!(obj is FreewayComponent))
            {
                if (obj is ComponentInstance)
                {
                    // A ComponentInstance that isn't a FreewayComponentInstance gets the generic
                    // top-level label instead of a display name.
                    var ci = obj as FreewayComponentInstance;
                    if(ci != null)
                    {
                         bname = ci.FreewayDisplayName;
                    }
                    else
                    {
                        bname = StatusBarRes.TopLevelComponent;
                    }
                    addObj = true;
                }
                else if ((obj is FreewayBody))
                {
                    FreewayBody body = obj as FreewayBody;
                    if (body.BodyType == FreewayBodyType.Body)
                    {
                        // A non-empty surface body in a group is shown under its group chain.
                        // addObj stays false on the FreewayBodies branch because the buttons are
                        // created there, and a parent of any other type produces no crumb for the
                        // body.
                        if ((!body.IsEmpty()) && (body.IsSurface()) && (body.Group != null))
                        {
                            // Works on a copy so that popping the body and its container leaves
                            // the caller's path unchanged, since GenerateCrumbs keeps pushing onto
                            // that path.
                            PathedObject newPO = new PathedObject(currentPath);
                            newPO.Pop();

                            if (newPO.Object is FreewayBodies)
                            {
                                // Also pops the FreewayBodies collection, leaving the object above
                                // it on top; CreateCrumbsForGroup only adds crumbs when that
                                // object is a FreewayComponent.
                                newPO.Pop();

                                // Handle surface bodies without groups 
                                CreateCrumbsForGroup(body.Group, sb, newPO);

                                // newPO now also holds whatever CreateCrumbsForGroup pushed (the
                                // surface groups collection and the group chain), so the body's
                                // button selects it through its groups.
                                newPO.Push(body);

                                CreateButton(newPO, sb, body.FreewayName);
                            }
                            else if (newPO.Object is FreewaySurfaceGroup)
                            {
                                bname = body.FreewayName;
                                addObj = true;
                            }
                        }
                        else
                        {
                            bname = body.FreewayName;
                            addObj = true;
                        }
                    }
                }
                else if ((obj is FreewaySurfaceGroup))
                {
                    bname = (obj as FreewaySurfaceGroup).FreewayName;
                    addObj = true;
                }
                else if ((obj is FreewaySurfaceGroups))
                {
                    bname = (obj as FreewaySurfaceGroups).FreewayDisplayName;
                    addObj = true;
                }
                else if ((obj is FreewayFace))
                {
                    bname = (obj as FreewayFace).FreewayName;
                    addObj = true;
                }
                else if ((obj is Edge))
                {
                    bname = StatusBarRes.AnonymousEdge;
                    addObj = true;
                }
                else if (obj is FreewayWorkPlane)
                {
                    bname = (obj as FreewayWorkPlane).FreewayName;
                    addObj = true;
                    isPointAxsis = true;
                }
                else if (obj is FreewayWorkAxis)
                {
                    bname = (obj as FreewayWorkAxis).FreewayName;
                    addObj = true;
                    isPointAxsis = true;
                }
                else if (obj is FreewayWorkPoint)
                {
                    bname = (obj as FreewayWorkPoint).FreewayName;
                    addObj = true;
                    isPointAxsis = true;
                }
                else if (obj is Sketch)
                {
                    bname = StatusBarRes.AnonymousSketch;
                    addObj = true;
                }
                else if (obj is Freeway3DADimension)
                {
                    bname = StatusBarRes.AnonymousDimension;
                    addObj = true;
                    isPointAxsis = true;
                }
               else if (obj is FreewayAnnotationPlane)
                {
                    bname = (obj as FreewayAnnotationPlane).AnnotationPlaneName;
                    addObj = true;
                }
            }

            if (addObj)
            {
                CreateButton(currentPath, sb, bname);
            }

            return isPointAxsis;
        }

        /// <summary>
        /// Each crumb is a separator followed by a button, and both are recorded in mCrumbs so
        /// ClearCrumbs can remove them.
        /// </summary>
        private void CreateButton(PathedObject currentPath, StandardHostSupportForStatusBarProxy sb, string buttonText)
        {
            var sep = new RibbonSeparator();
            sb.AddMiddleItem(sep);
            mCrumbs.Add(sep);

            var b = new RibbonButton();
            b.ShowText = true;
            b.IsToolTipEnabled = false;

            // Copies the path because callers keep pushing onto the same PathedObject after this
            // call; without the copy every button would point at the deepest object.
            PathedObject cpo = new PathedObject(currentPath);
 
            b.CommandHandler = mRibbonItemCommandHandler;

            // A click runs this action through the IAction branch of the shared command handler.
            b.CommandParameter = new SelectPathedObjectAction(mApplication, cpo);

            b.Text = buttonText;
            sb.AddMiddleItem(b);
            mCrumbs.Add(b);
        }

        /// <summary>
        /// Acts only when the path ends at a FreewayComponent. It pushes the component's surface
        /// groups collection and then each group from the outermost down to the given one, adding a
        /// button at each step. For group C inside B inside A, the list [C, B, A] is reversed to
        /// [A, B, C], giving buttons for the groups collection, A, B and C. The caller's path is
        /// left extended by all of these.
        /// </summary>
        private void CreateCrumbsForGroup(FreewaySurfaceGroup group, StandardHostSupportForStatusBarProxy sb, PathedObject newPathedObj)
        {
            if (newPathedObj.Object is FreewayComponent)
            {
                FreewayComponent fc = newPathedObj.Object as FreewayComponent;
                newPathedObj.Push(fc.FreewaySurfaceGroups);

                CreateButton(newPathedObj, sb, fc.FreewaySurfaceGroups.FreewayDisplayName);

                List<FreewaySurfaceGroup> fsgs = new List<FreewaySurfaceGroup>();
                fsgs.Add(group);
                while (group.Parent != null)
                {
                    fsgs.Add(group.Parent);
                    group = group.Parent;
                }
                fsgs.Reverse();

                foreach (FreewaySurfaceGroup each in fsgs)
                {
                    newPathedObj.Push(each);
                    PathedObject cpoCopy = new PathedObject(newPathedObj);
                    CreateButton(cpoCopy, sb, each.FreewayName);
                }
            }
        }

        /// <summary>
        /// With no active document the row is left as it is. Otherwise the row is cleared first; a
        /// multiple selection then shows nothing, an empty one shows a no-selection label, and a
        /// single one shows one crumb per recognised object, walked from the root of its path.
        /// </summary>
        private void GenerateCrumbs()
        {
            if (mApplication.ActiveDocument == null)
                return;

            StandardHostSupportForStatusBarProxy sb = mApplication.MDIParent.ControlSupport.SupportForStatusBar as StandardHostSupportForStatusBarProxy;
            PathedObject cpo = new PathedObject();

            var temp = mApplication.ActiveDocument.SelectionSet;
            ClearCrumbs();

            if (temp.Count > 1)
                return;

            if (temp.Count == 0)
            {
                RibbonLabel rl = new RibbonLabel();
                rl.Text = StatusBarRes.NoSelection;
                sb.AddMiddleItem(rl);
                mCrumbs.Add(rl);
                return;
            }

            if (temp.Count == 1)
            {
                // cpo grows by one object per step, so each crumb's path is the prefix of the
                // selection path that ends at that object.
                foreach (object fo in temp[0])
                {
                    cpo.Push(fo);
                    // Stops after a work geometry or dimension crumb, so nothing deeper in the
                    // path is shown.
                    if (AddObjectToStatusBar(fo, cpo, sb))
                    {
                        break;
                    }
                }
            }
        }
        
        private List<RibbonItem> mCrumbs = new List<RibbonItem>();
        private Application mApplication;
        private RibbonItemCommandHandler mRibbonItemCommandHandler;
    }

    /// <summary>
    /// Selects the object a crumb stands for, using the copy of the path prefix handed to it by
    /// CreateButton.
    /// </summary>
    class SelectPathedObjectAction : IAction
    {
        public SelectPathedObjectAction(Application application, PathedObject pathedObject)
        {
            mApplication = application;
            mPathedObject = pathedObject;
        }

        void IAction.Execute()
        {
            if (mPathedObject == null)
            {
                return;
            }

            var ss = mApplication.ActiveDocument.SelectionSet as Freeway.PlugIns.Objects.FreewaySelectionSet;
            if (ss.GetEquivalentInSelectionSet(mPathedObject) != null)
            {
                // if we have this object selected, then don't re-select it.
                return;
            }

            // Redraws only when the selection actually changed.
            if (FilterAndSelectObject(mPathedObject))
            {
                mApplication.ActiveDocument.Draw();
            }
        }

        /// <summary>
        /// Returns false when a filtering selection mode rejects the object; otherwise returns
        /// whatever the current selection mode's SelectObject reports for a new Selection of the
        /// path.
        /// </summary>
        private bool FilterAndSelectObject(PathedObject po)
        {
            Document doc = mApplication.ActiveDocument;
            Interactor inter = doc.Interactors.ActiveInteractor;

            // Keeping the check for the interactor null as in the other areas of the code 
            // base, however, in some cases the command active in Freeway is not a command 
            // in Catalyst, hence the interactor may be null. 
            if (inter != null && inter.Command.UniqueIdentifier != Commands.CommandSelect)
            {
                // The filter applies only while an interactor runs a command other than the plain
                // select command; under the select command, or with no interactor, the object goes
                // straight to SelectObject.
                FilterSelectionMode m = mApplication.EventManager.SelectionEvents.SelectionMode as FilterSelectionMode;
                if ((m != null) && (m.IsAllowed(po.Object) == false))
                {
                    return false;
                }
            }

            Selection s = new Selection(new DefaultSelectionContext(), po);
            SelectionMode mode = mApplication.EventManager.SelectionEvents.SelectionMode;
            return ((s != null) && mode.SelectObject(mApplication.ActiveDocument, s));
        }

        private PathedObject mPathedObject;
        private Application mApplication;
    }
}

/*
 * Builds, shows and runs the right-click menu for tree nodes in a browser control. ShowContextMenu
 * creates a BrowserCtxMenuWindow and stores the clicked node in mTargetNode. It then picks one
 * Build method from the gadget that was hit or from the node's runtime type. Each builder turns
 * localized menu texts into command ids through AddContextMenuItem, resolves those ids to ribbon
 * controls and hands the list to the window, which is shown only if it ends up with rows. Showing
 * the window subscribes handlers for item clicks, heads-up display removal and mouse-up. A click
 * on the current window reaches Execute, which fires an automation event and sends the item's id
 * to BrowserCommands for mTargetNode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.OverlayControls.Windows;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser.CtxMenu;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.Components.Slicer;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
	/// <summary>
	/// One instance serves one browser control. mActiveCtxMenu and mTargetNode carry state from
	/// building a menu to the later click, so only one menu is tracked at a time.
	/// </summary>
	public class BrowserContextMenu
	{
		/// <summary>
		/// The node the menu was opened on. It is set before any builder runs, because the builders
		/// read it. It must still point at that node when an item is clicked, since Execute passes
		/// it to every command.
		/// </summary>
		protected BrowserNode mTargetNode; 

		/// <summary>
		/// Owner of the application, document and assembly tree that almost every method reaches
		/// through. It is set only by the public constructor.
		/// </summary>
		protected BrowserControl mBrowserControl;

		/// <summary>
		/// The window currently being built or shown, or null when there is none. A new window
		/// replaces it whenever a menu is built. HideMenu, heads-up display removal and an empty
		/// build all set it back to null.
		/// </summary>
		private BrowserCtxMenuWindow mActiveCtxMenu;

		/// <summary>
		/// Set from the caller on each request. While it is true, the first mouse-up that arrives
		/// with the menu showing is consumed and clears the flag instead of hiding the menu. A
		/// right-click request that arrives while a menu is showing is ignored.
		/// </summary>
		private bool mbInvokedByRMBClick;

		protected object testData;
		
		/// <summary>
		/// Leaves mBrowserControl null. Subclasses must assign it before any menu is requested,
		/// because ShowMenu, Advise, Execute and the builders all dereference it.
		/// </summary>
		protected BrowserContextMenu() {}
		
		public BrowserContextMenu(BrowserControl browserCtrl)
		{
			mBrowserControl = browserCtrl;
		}
		
		/// <summary>
		/// Attaches the three handlers. ShowMenu calls this only after the window reports it is
		/// showing, and mActiveCtxMenu must be non-null here. A missing heads-up display or mouse
		/// event group is skipped rather than treated as an error.
		/// </summary>
		protected void Advise()
		{
			// Clicks are taken from this specific window, so each newly shown window needs its own
			// subscription.
			mActiveCtxMenu.OnCtxMenuItemClicked += new CtxMenuHandler(CtxMenuWindow_OnCtxMenuItemClicked);
			HeadsUpDisplayEvents hudEvents = mBrowserControl.AssemblyTree.Application.EventManager.HeadsUpDisplayEvents;
			if (hudEvents != null)
			{
				hudEvents.OnHeadsUpDisplayRemoved += new HeadsUpDisplayEventContextHandler(hudEvents_OnHeadsUpDisplayRemoved);
			}
			MouseEvents mouseEvents = mBrowserControl.AssemblyTree.Application.EventManager.MouseEvents;
			if (mouseEvents != null)
			{
				mouseEvents.OnMouseEventUp += new MouseEventContextHandler(mouseEvents_OnMouseEventUp);
			}
		}
		
		/// <summary>
		/// Detaches the same handlers Advise attached. A new delegate built over the same instance
		/// method compares equal to the one added, so -= removes it. Any menu still showing is then
		/// hidden, which also clears the document flag and drops the window reference.
		/// </summary>
		protected void Unadvise()
		{
			mActiveCtxMenu.OnCtxMenuItemClicked -= new CtxMenuHandler(CtxMenuWindow_OnCtxMenuItemClicked);
			HeadsUpDisplayEvents hudEvents = mBrowserControl.AssemblyTree.Application.EventManager.HeadsUpDisplayEvents;
			if (hudEvents != null)
			{			
				hudEvents.OnHeadsUpDisplayRemoved -= new HeadsUpDisplayEventContextHandler(hudEvents_OnHeadsUpDisplayRemoved);
			}
			MouseEvents mouseEvents = mBrowserControl.AssemblyTree.Application.EventManager.MouseEvents;
			if (mouseEvents != null)
			{
				mouseEvents.OnMouseEventUp -= new MouseEventContextHandler(mouseEvents_OnMouseEventUp);
			}
			// The heads-up display removal handler reaches this point for a window that may
			// already be gone, so the menu is hidden only if it is still showing.
			if (mActiveCtxMenu != null && mActiveCtxMenu.IsShowing())
			{
				HideMenu();
			}
		}
		
		/// <summary>
		/// Does nothing unless a built window exists that is not yet showing. The document flag is
		/// raised before Show. Handlers are attached only if Show actually left the window showing,
		/// so a window that failed to appear never receives clicks.
		/// </summary>
		private void ShowMenu()
		{
			if (mActiveCtxMenu != null && !mActiveCtxMenu.IsShowing()) 
			{			
				(mBrowserControl.Application.ActiveDocument as FreewayDocument).BrowserContextMenuShown = true;
				
				mActiveCtxMenu.Show();
				
				if (mActiveCtxMenu.IsShowing())
				{
					Advise();
				}
			}
		}
		
		/// <summary>
		/// Does nothing unless the current window is showing. Dropping the reference is what stops
		/// later events from acting on the window. The click handler compares against
		/// mActiveCtxMenu, and the mouse-up handler requires it to be non-null, so a hidden
		/// window's events fall through both.
		/// </summary>
		private void HideMenu()
		{
			if (mActiveCtxMenu != null && mActiveCtxMenu.IsShowing()) 
			{			
				(mBrowserControl.Application.ActiveDocument as FreewayDocument).BrowserContextMenuShown = false;
				
				mActiveCtxMenu.Hide();
				
				mActiveCtxMenu = null;
			}
		}
		
	
		/// <summary>
		/// Entry point for a request on a node. An Expander gadget never gets a menu. Otherwise any
		/// showing menu is hidden first, unless this is a right-click while a menu is already up,
		/// in which case that menu is left as it is. The new window is then filled by one builder
		/// and shown only if it received rows.
		/// </summary>
		public void ShowContextMenu(BrowserNode node, Point location, bool bInvokedByRMBClick, BrowserNodeGadget gadget)
		{
			if (gadget is Expander)
			{
				return;			
			}
			
			// The flag is stored even when the request returns early just below, so the next
			// mouse-up sees the latest value.
			mbInvokedByRMBClick = bInvokedByRMBClick;
			
			if (mbInvokedByRMBClick && mActiveCtxMenu != null && mActiveCtxMenu.IsShowing())
			{		
				return;							
			}
			
			// Clears the previous window before creating the new one, so only one menu is ever
			// tracked and the document flag goes false before it may go true again.
			HideMenu();
			mActiveCtxMenu = new BrowserCtxMenuWindow(location, node.Browser.Window);
		
			if (mActiveCtxMenu == null)
			{
				return;
			}
			
			// Builders read the target from the field rather than from a parameter, so it must be
			// set before the branch below.
			mTargetNode = node;
			
			// A hit on the Eye gadget takes precedence over the node type. In the chain that
			// follows, the first matching type wins, so a derived node type has to be tested
			// before any base type it inherits from.
			if( gadget is Eye)
			{
				BuildVisibilityContextMenu(mTargetNode);
			}		
			else if (mTargetNode is TopBrowserComponentNode)			
			{
				BuildTopComponentContextMenu();
			}
			else if (mTargetNode is BrowserComponentNode) 
			{
				BuildComponentContextMenu();
			}
			else if (mTargetNode is BrowserAnnotationPlaneNode) 
			{
				BuildAnnotationPlaneContextMenu();
			}
			else if (mTargetNode is BrowserAssyConstraintNode) 
			{
				BuildAssyConstraintContextMenu();
			}			
			else if (mTargetNode is BrowserBodyNode) 
			{
				// Body, solid and quilt nodes share one builder. That builder adds the quilt-only
				// items itself by testing the node type again.
				BuildBodyContextMenu();
			}
			else if (mTargetNode is BrowserSolidNode) 
			{
				BuildBodyContextMenu();
			}
			else if (mTargetNode is BrowserQuiltNode) 
			{
				BuildBodyContextMenu();
			}
			else if (mTargetNode is BrowserMeshNode) 
			{
				BuildMeshContextMenu();
			}
			else if (mTargetNode is BrowserSurfaceGroupNode) 
			{
				BuildSurfaceGroupContextMenu();
			}		 
			else if (mTargetNode is BrowserSurfacesNode) 
			{
				BuildSurfacesContextMenu();
			}		 		
			else if (mTargetNode is BrowserBodyGroupNode) 
			{
				BuildBodyGroupContextMenu();
			}
			else if (mTargetNode is BrowserFaceCountNode) 
			{
				BuildFaceCountContextMenu();
			}
			else if (mTargetNode is BrowserFaceSetNode) 
			{
				BuildFaceSetContextMenu();
			}
			else if (mTargetNode is BrowserFeatureNode) 
			{
				BuildFeatureContextMenu();	
			}
			else if (mTargetNode is BrowserNamedViewNode) 
			{
				BuildNamedViewContextMenu();
			}
			else if (mTargetNode is BrowserPatternOccurrenceNode) 
			{
				BuildPatternOccurrenceContextMenu();
			}
			else if (mTargetNode is BrowserRelationshipNode) 
			{
				BuildRelationshipContextMenu();
			}
			else if (mTargetNode is BrowserSketchNode) 
			{
				BuildSketchContextMenu();
			}	
			else if (mTargetNode is BrowserSketchGroupNode) 
			{
				BuildSketchGroupContextMenu();
			}						
			else if (mTargetNode is BrowserWorkAxisNode) 
			{
				BuildWorkAxisContextMenu();
			}
			else if (mTargetNode is BrowserWorkPlaneNode) 
			{
				BuildWorkPlaneContextMenu();
			}
			else if (mTargetNode is BrowserWorkPointNode) 
			{
				BuildWorkPointContextMenu();
			}
			else if (mTargetNode is FolderNode) 
			{
				BuildFolderNodeContextMenu();
			}		
			else if (mTargetNode is BrowserNamedViewsGroupNode) 
			{
				BuildNamedViewsGroupNodeContextMenu();
			}
			else if (mTargetNode is BrowserOriginWorkPlaneNode) 
			{
				BuildOriginWorkPlaneContextMenu();
			}	
			else if (mTargetNode is BrowserCanvasNode) 
			{
				BuildCanvasContextMenu();
			}		
			else if (mTargetNode is BrowserSectionPlaneNode) 
			{
				BuildSectionPlaneContextMenu();
			}										
			else 
			{
				// A node type with no builder returns here. The new window stays in mActiveCtxMenu
				// without being shown, and the next request hides it, which has no effect, and
				// then replaces it.
				return;
			}
			
			// Builders that add nothing, or whose every item was refused, end in the else branch.
			// There the window is dropped without ever being shown or having handlers attached.
			if (mActiveCtxMenu.ControlView != null && mActiveCtxMenu.ControlView.TotalRows > 0)
			{			
				ShowMenu();
			}
			else
			{
				//if there are no vaild items then don't show the menu at all.
				mActiveCtxMenu = null; 
			}
		}
		
		/// <summary>
		/// Runs for clicks on any window that was ever advised. The HeadsUpDisplay comparison
		/// limits execution to buttons of the current window, so a click arriving from a window
		/// already hidden or replaced does nothing. The button's UniqueIdentifier is used as the
		/// command id.
		/// </summary>
		private void CtxMenuWindow_OnCtxMenuItemClicked(object sender)
		{
			// Execute the item command. 
			ContextMenuItemButton button = sender as ContextMenuItemButton;
			if (button != null && button.HeadsUpDisplay != null && mActiveCtxMenu == button.HeadsUpDisplay)
			{
				Execute(button.UniqueIdentifier);
			}
		}
		
		/// <summary>
		/// Hides the menu on any mouse-up outside the swallowed one. Example: a right-click opens
		/// the menu with the flag true, the next mouse-up clears the flag and returns, and the
		/// mouse-up after that hides the menu.
		/// </summary>
		private void mouseEvents_OnMouseEventUp(MouseEventContext context)
		{
			if (mActiveCtxMenu != null && mActiveCtxMenu.IsShowing())
			{	
				if (mbInvokedByRMBClick)
				{					
					mbInvokedByRMBClick = false;
					return;										
				}
				HideMenu();
			} 
		}				
		
		/// <summary>
		/// Reacts when a heads-up display is removed elsewhere. Only the current window matters.
		/// After Unadvise, the reference is set to null here as well, in case the window was no
		/// longer showing and HideMenu did nothing.
		/// </summary>
		private void hudEvents_OnHeadsUpDisplayRemoved(HeadsUpDisplayEventContext context)
		{
			// Unadvise from the frame if the frame is being removed.
			if (context != null && mActiveCtxMenu == context.HeadsUpDisplay)
			{
				Unadvise();
				mActiveCtxMenu = null;
			}
		}
		
		/// <summary>
		/// Fires the automation event first, so listeners see every id sent from the browser menu,
		/// including ones handled by the generic fallback. It then compares the id against known
		/// command names in order; the first equal name decides the BrowserCommands call. Ids that
		/// match nothing go to ExecuteBrowserCommand along with the paste position.
		/// </summary>
		protected void Execute(string uniqueId)
		{
			// The automation group is fetched by name from the event manager. If it is absent, or
			// not an AutomationEvents, the command still runs without firing the event.
			AutomationEvents autoEvent = mBrowserControl.Application.EventManager["Catalyst-Events-Automation"] as AutomationEvents;
			if (autoEvent != null)
			{
				autoEvent.FireBrowserCommandExecuted(new AutomationBrowserEventContext(mBrowserControl.Application,
                                                                                       mTargetNode, 
                                                                                       mBrowserControl.Application.ActiveDocument,
                                                                                       uniqueId ) );
			}

			// No drop point is known for a menu command, so every paste and the generic fallback
			// receive UnknownLocation.
			BrowserUtil.DropPointPosition pastePosition = BrowserUtil.DropPointPosition.UnknownLocation;
			//execute BrowserCommands

			if (uniqueId == Names.Commands.CutObjectsCommand)
			{
				BrowserCommands.CutBrowserNode(mTargetNode, false);
			}
			else if (uniqueId == Names.Commands.DeleteCommand)
			{
				BrowserCommands.DeleteBrowserNode(mTargetNode);
			}
			else if (uniqueId == Names.Commands.DisolveFeatureCommand)
			{
				BrowserCommands.ExecuteDisolveFeature(mTargetNode);
			}
			else if (uniqueId == Names.Commands.IsolateComponentCommand)
			{
				BrowserCommands.IsolateBrowserNode(mTargetNode);
			}
			else if (uniqueId == Names.Commands.ComponentSaveAsCommand)
			{
				// The menu is closed before the command starts. mTargetNode is not affected by
				// HideMenu, so the call below still receives the clicked node.
				HideMenu();
				BrowserCommands.ComponentSaveAs(mTargetNode);
			}
			else if (uniqueId == Names.Commands.UnIsolateComponentCommand)
			{
				BrowserCommands.UnIsolateBrowserNode(mTargetNode);
			}
			else if (uniqueId == Names.Commands.NewFavoriteFolderCommand)
			{
				BrowserCommands.NewFavoriteFolderCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.NewGroupCommand)
			{
				BrowserCommands.NewGroupCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.ThickenCommand)
			{
				BrowserCommands.ThickenCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.UnstitchCommand)
			{
				BrowserCommands.UnstitchCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.StitchCommand)
			{
				BrowserCommands.StitchCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.MoveToGroupCommand)
			{
				BrowserCommands.MoveToGroupCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.RemoveFromFavoritesCommand)
			{
				BrowserCommands.RemoveFromFavoritesCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.PasteObjectsCommand)
			{
				// The clicked node serves as both the paste target and the reference node for the
				// position.
				BrowserCommands.PasteBrowserNode(mTargetNode, mTargetNode, pastePosition);
			}
			else if (uniqueId == Names.Commands.PasteNewComponentCommand)
			{
				BrowserCommands.PasteNewCompBrowserNode(mTargetNode);
			}
			else if (uniqueId == Names.Commands.PasteAutoCADGeomCommand)
			{
				BrowserCommands.PasteAcadGeomBrowserNode(mTargetNode);
			}
			else if (uniqueId == Names.Commands.AddSearchEntToFavoritesCommand)
			{
				BrowserCommands.AddSearchEntitiesToFavoritesCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.SliceGraphicsCommand)
			{
				BrowserCommands.SliceGraphicsBrowserCmd(mTargetNode);
			}
			else if (uniqueId == Names.Commands.AssyEditConstraintCommand)
			{
				BrowserCommands.AssemblyEditConstraintCmd(mTargetNode);
			}
			else if (uniqueId == Names.Commands.AssySuppressConstraintCommand)
			{
				BrowserCommands.AssemblySuppressConstraintCmd(mTargetNode);
			}
			else if (uniqueId == Names.Commands.GroundComponentCommand)
			{
				BrowserCommands.AssemblyGroundComponentCmd(mTargetNode);
			}
			else if (uniqueId == Names.Commands.SuppressPatternOccurrenceCommand)
			{
				BrowserCommands.ExecuteSuppressOccurrence(mTargetNode);
			}
			else if (uniqueId == Names.Commands.RedefineNamedViewCommand)
			{
				BrowserCommands.RedefineNamedViewCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.ChangeFeatureToHoleCommand)
			{
				BrowserCommands.ExecuteChangeFeatureToHole(mTargetNode);
			}
			else if (uniqueId == Names.Commands.ChangeFeatureToExtrudeCommand)
			{
				BrowserCommands.ExecuteChangeFeatureToExtrude(mTargetNode);
			}
			else if (uniqueId == Names.Commands.ChangeFeatureToRevolveCommand)
			{
				BrowserCommands.ExecuteChangeFeatureToRevolve(mTargetNode);
			}
			else if (uniqueId == Names.Commands.MaterialCommand)
			{
				BrowserCommands.ExecuteAppearance(mTargetNode);
			}
			else if (uniqueId == Names.Commands.RemoveAppearanceCommand)
			{
				BrowserCommands.ExecuteRemoveAppearance(mTargetNode);
			}
			else if (uniqueId == Names.Commands.NewSketchCommand)
			{
				BrowserCommands.NewSketchCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.ValidateCommand)
			{
				BrowserCommands.ValidateCommand(mTargetNode);
			}
			else if (uniqueId == Names.Commands.ToggleVisibilityCommand ||
					 uniqueId == Names.Commands.AllComponentVisibleCommand)
			{
				// Both visibility ids share one handler, which receives the id to tell them apart.
				BrowserCommands.ExecuteVisibliltyCommand(uniqueId, mTargetNode);
			}
			else if (uniqueId == Names.Commands.InsertComponentMoveCommand)
			{
				// As with Save As, the menu is hidden before this command runs. The target node
				// stays available after the window is dropped.
				HideMenu();
				BrowserCommands.InsertInComponentCmd(mTargetNode);
			}
			else if (uniqueId == Names.Commands.DissolveAllFeaturesCommand)
			{
				BrowserCommands.ExecuteDissolveFeatures(mTargetNode);
			}
			else if (uniqueId == Names.Commands.ActivateObjectCommand)
			{
				mTargetNode.ActivateObject();
			}
			else if (uniqueId == Names.Commands.ActivateObjectCommand + "EditSketch")
			{
				mTargetNode.ActivateObject();
			}
			else if (IsEditFeatureCommand(uniqueId))
			{
				mTargetNode.ActivateObject();
			}
			else if (uniqueId == Names.Commands.CommandCanvasBackGround)
			{
				BrowserCommands.ExecuteCanvasBackGround(mTargetNode);
			}
			else if (uniqueId == Names.Commands.CommandCanvasCalibrate)
			{
				BrowserCommands.ExecuteCanvasCalibrate(mTargetNode);
			}
			else if (uniqueId == Names.Commands.CommandCanvasTransparency)
			{
				BrowserCommands.ExecuteCanvasTransparency(mTargetNode);
			}
			else if (uniqueId == Names.Commands.CommandUpdateCanvas)
			{
				BrowserCommands.ExecuteCanvasUpdate(mTargetNode);
			}
			else if (uniqueId == Names.Commands.CommandEditCanvas)
			{
				BrowserCommands.ExecuteCanvasEdit(mTargetNode);
			}
			else if (uniqueId == Names.Commands.CommandEditCanvasInAliasSketch)
			{
				BrowserCommands.ExecuteCanvasEditInAliasSketch(mTargetNode);
			}
			else
			{
				BrowserCommands.ExecuteBrowserCommand(uniqueId, mTargetNode, pastePosition);
			}
		}
		
		/// <summary>
		/// Despite the parameter, the id is compared only against copy and cut. Any other id yields
		/// true whenever the target's model object is a feature that sets its out command to a
		/// non-null value. The bool returned by IsSmartEditableFeature is ignored; only the out
		/// value decides.
		/// </summary>
		private bool IsEditFeatureCommand(string uniquId)
		{
			if (uniquId == Names.Commands.CopyObjectsCommand ||
				uniquId == Names.Commands.CutObjectsCommand)
			{
				return false;
			}
			
			bool isFeature = false;

			if (mTargetNode != null)
			{
				// ModelObject is dereferenced without a check, so every node reaching here must
				// carry a model object.
				IFreewayFeatureObject feature = mTargetNode.ModelObject.Object as IFreewayFeatureObject;
				string dependendCmd = null;
				if (feature != null)
				{ 
					feature.IsSmartEditableFeature(out dependendCmd);
				}
				if (dependendCmd != null)
				{
					isFeature = true;
				}
			}
			return isFeature;
		}
		
		/// <summary>
		/// Adds an unchecked item. The result tells whether anything was added, or whether
		/// Appearance was skipped as disabled.
		/// </summary>
		private bool AddContextMenuItem(string menuText, RibbonControls menuRibbonControls)
		{
			return AddContextMenuItem(menuText, false, false, menuRibbonControls);
		}
		
		/// <summary>
		/// Maps a localized menu text to a command id by comparing it against resource strings,
		/// then resolves that id through AddContextMenuItemFromCmdId. An unknown text leaves the id
		/// null, so nothing is added and false is returned. Paste texts first ask clipboard
		/// listeners for permission. Appearance texts are skipped when their command is disabled.
		/// </summary>
		private bool AddContextMenuItem(string menuText, bool bCheckedItem, bool bChecked, 
										RibbonControls menuRibbonControls)
		{			
			string menuValue = null;
			
			//get command Id from MenuText
			if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewComponent)
			{
				menuValue = Names.Commands.NewComponentCommand;
			}
			// The first six tests are independent ifs, and the else-if chain restarts at
			// InsertInComponent. A text matched early still passes through the later comparisons
			// and keeps its id as long as no later resource text equals it.
			if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewGroup)
			{
				menuValue = Names.Commands.NewGroupCommand;
			}
			if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Thicken)
			{
				menuValue = Names.Commands.ThickenCommand;
			}
			if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Unstitch)
			{
				menuValue = Names.Commands.UnstitchCommand;
			}
			if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Stitch)
			{
				menuValue = Names.Commands.StitchCommand;
			}
			if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_MoveToGroup)
			{
				menuValue = Names.Commands.MoveToGroupCommand;
			}
			if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_InsertInComponent)
			{
				menuValue = Names.Commands.InsertComponentMoveCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Copy)
			{
				menuValue = Names.Commands.CopyObjectsCommand;
			}			
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Cut)
			{
				menuValue = Names.Commands.CutObjectsCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Paste)
			{
				menuValue = Names.Commands.PasteObjectsCommand;
				// Listeners of FireClipboardPastePermitted decide through IsPermitted. A refused
				// paste returns false, and the builders that count paste items use that false to
				// leave the default index alone.
				BrowserClipboardQueryContext clipQuery = new BrowserClipboardQueryContext( mBrowserControl.Application, 
																						   mBrowserControl.Application.ActiveDocument, 
																						   menuValue, 
																						   mTargetNode.ModelObject );
				mBrowserControl.Application.ApplicationEvents.FireClipboardPastePermitted(clipQuery);
				
				if (!clipQuery.IsPermitted)
				{
					return false;
				}
			}		
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxMenu_PasteComponentNew)
			{
				menuValue = Names.Commands.PasteNewComponentCommand;
				BrowserClipboardQueryContext clipQuery = new BrowserClipboardQueryContext( mBrowserControl.Application, 
																						   mBrowserControl.Application.ActiveDocument, 
																						   menuValue, 
																						   mTargetNode.ModelObject );
				mBrowserControl.Application.ApplicationEvents.FireClipboardPastePermitted(clipQuery);
				
				if (!clipQuery.IsPermitted)
				{
					return false;
				}
				// Paste-as-new-component looks up its control by id rather than through its
				// Command. It returns directly, so it never takes the checked-item handling.
				RibbonControl ribbonControl = mBrowserControl.Application.ControlManager.LookUpRibbonControlById(menuValue);
				if (ribbonControl == null)
				{
					return false;
				}
				menuRibbonControls.Add(ribbonControl);
				return true;
			}	
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_PasteAutoCADGeom)
			{
				menuValue = Names.Commands.PasteAutoCADGeomCommand;
				BrowserClipboardQueryContext clipQuery = new BrowserClipboardQueryContext( mBrowserControl.Application, 
																						   mBrowserControl.Application.ActiveDocument, 
																						   menuValue, 
																						   mTargetNode.ModelObject );
				mBrowserControl.Application.ApplicationEvents.FireClipboardPastePermitted(clipQuery);
				
				if (!clipQuery.IsPermitted)
				{
					return false;
				}
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_MakeIndependent)
			{
				menuValue = Names.Commands.MakeComponentIndependentCommand;
			} 
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Delete)
			{
				menuValue = Names.Commands.DeleteCommand;
			} 
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxMenu_ComponentSaveAs)
			{
				menuValue = Names.Commands.ComponentSaveAsCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_IsolateComponent)
			{
				menuValue = Names.Commands.IsolateComponentCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_UnIsolateComponent)
			{
				menuValue = Names.Commands.UnIsolateComponentCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_RemoveFavoriteFolder)
			{
				menuValue = Names.Commands.RemoveFromFavoritesCommand;
			}		
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AddSearchEntToFavoriteFolder)
			{
				menuValue = Names.Commands.AddSearchEntToFavoritesCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewFavoriteFolder)
			{
				menuValue = Names.Commands.NewFavoriteFolderCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_DissolveFeature)
			{
				menuValue = Names.Commands.DisolveFeatureCommand;
			}			
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_SliceGraphics)
			{
				menuValue = Names.Commands.SliceGraphicsCommand;		
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AssemblyEditConstraint) 
			{
				menuValue = Names.Commands.AssyEditConstraintCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AssemblySuppressConstraint) 
			{
				menuValue = Names.Commands.AssySuppressConstraintCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_GroundComponent) 
			{
				menuValue = Names.Commands.GroundComponentCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewNamedView)
			{
				menuValue = Names.Commands.NamedViewCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_RedefineNamedView)
			{
				menuValue = Names.Commands.RedefineNamedViewCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_FeatureToExtrude)
			{
				menuValue = Names.Commands.ChangeFeatureToExtrudeCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_FeatureToHole)
			{
				menuValue = Names.Commands.ChangeFeatureToHoleCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_FeatureToRevolve)
			{
				menuValue = Names.Commands.ChangeFeatureToRevolveCommand;
			}	
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_DissolveAllFeatures)
			{
				menuValue = Names.Commands.DissolveAllFeaturesCommand;
			}			
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Appearance)
			{
				menuValue = Names.Commands.MaterialCommand;

				// we only want to show the context menu if this exists and is enabled 
				Command material = Application.ApplicationInstance.CommandManager.Commands[menuValue];
				if (!material.Enabled)
				{
					return true;
				} 
 			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AppearanceRemove)
			{
 				menuValue = Names.Commands.RemoveAppearanceCommand;

				// we only want to show the context menu if this exists and is enabled 
				Command appearanceRemove = Application.ApplicationInstance.CommandManager.Commands[menuValue];
				if (!appearanceRemove.Enabled)
				{
					return true;
				} 				
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_ToggleVisibility)
			{
				menuValue= Names.Commands.ToggleVisibilityCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AllComponentVisibile)
			{
				menuValue= Names.Commands.AllComponentVisibleCommand;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_CanvasBackGround)
			{
				menuValue= Names.Commands.CommandCanvasBackGround;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_EditCanvas)
			{
				menuValue = Names.Commands.CommandEditCanvas;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_UpdateCanvas)
			{
				menuValue = Names.Commands.CommandUpdateCanvas;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_CanvasTransparency)
			{
				menuValue = Names.Commands.CommandCanvasTransparency;
			}			
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_CanvasCalibrate)
			{
				menuValue = Names.Commands.CommandCanvasCalibrate;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_EditCanvasInAliasSketch)
			{
				menuValue = Names.Commands.CommandEditCanvasInAliasSketch;
			}
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_ReverseSurfaceNormal)
			{
				menuValue = Names.Commands.ReverseNormalCommand;
			}			
			else if (menuText == Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Validate)
 			{
 				menuValue = Names.Commands.ValidateCommand;
 			}
 			
			// Every text that reaches this point, apart from the early returns above, is resolved
			// here. A null or unregistered id simply yields false.
			return AddContextMenuItemFromCmdId(menuValue, bCheckedItem, bChecked, menuRibbonControls);
		}
		
		/// <summary>
		/// Scans the plug-in's ribbon controls for one whose Text equals the argument, and returns
		/// null if none matches. The loop does not stop at a match, so if two controls share a text
		/// the later one in the list is returned.
		/// </summary>
		private RibbonControl GetRibbonControl(string itemText)
		{
			List<RibbonControl> ribbonControls = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.GetRibbonControls();
			RibbonControl retCtrl = null;
			
			foreach (RibbonControl ribbonCtrl in ribbonControls)
			{
				if (ribbonCtrl.Text == itemText)
				{
					retCtrl = ribbonCtrl;				
				}
			}
			return retCtrl;
		}
		
		/// <summary>
		/// Fillet and chamfer features get dedicated edit controls looked up by their resource
		/// text. Every other feature, or a fillet or chamfer whose control is not found, falls back
		/// to the control registered for the command id. If neither lookup succeeds, nothing is
		/// added.
		/// </summary>
		private void AddContextMenuItemFromFeature(IFreewayFeatureObject feature, string itemId, bool checkedItem, bool bChecked, 
													RibbonControls menuRibbonControls)
		{
			RibbonControl ribCtrl = null;
			if (feature != null)
			{
				if (feature as FreewayFilletFeature != null)
				{
					ribCtrl = GetRibbonControl(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.RibbonControlEditFillet);
				}
				else if (feature as FreewayChamferFeature != null)
				{
					ribCtrl = GetRibbonControl(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.RibbonControlEditChamfer);
				}
			}
			if (ribCtrl == null && itemId != null && mBrowserControl.Application.CommandManager.Commands.ContainsKey(itemId))
			{
				Command command = mBrowserControl.Application.CommandManager.Commands[itemId];						
				if (command != null)
				{
					ribCtrl = mBrowserControl.Application.ControlManager.LookUpRibbonControlByCommand(command);
				}
			}
			if (ribCtrl != null)
			{
				AddContextMenuItemFromRibCtrl(ribCtrl, itemId, checkedItem, bChecked, menuRibbonControls);
			}
		}
		
		/// <summary>
		/// A checked item is marked by setting the control's Description to "Checked" and its
		/// IsChecked state. The flag is applied only to RibbonControlButton instances; other
		/// control types are added unmarked.
		/// </summary>
		private void AddContextMenuItemFromRibCtrl(RibbonControl ribCtrl, string itemId, bool checkedItem, bool bChecked, 
													RibbonControls menuRibbonControls)
		{
			if (ribCtrl != null)
			{
				if (checkedItem && ribCtrl is RibbonControlButton)
				{
					ribCtrl.Description = "Checked";
					(ribCtrl as RibbonControlButton).IsChecked = bChecked;
				}
				menuRibbonControls.Add(ribCtrl);
			}
		}	
		
		/// <summary>
		/// Resolves an id through the command manager to its Command and then to the ribbon control
		/// bound to it. Returns true only when a control was added. The ContainsKey test comes
		/// before the indexer, so an unregistered id simply yields false.
		/// </summary>
		private bool AddContextMenuItemFromCmdId(string itemId, bool checkedItem, bool bChecked, RibbonControls menuRibbonControls)
		{
			if (itemId != null && mBrowserControl.Application.CommandManager.Commands.ContainsKey(itemId))
			{
				Command command = mBrowserControl.Application.CommandManager.Commands[itemId];
				if (command != null)
				{
					RibbonControl ribbonCtrl = mBrowserControl.Application.ControlManager.LookUpRibbonControlByCommand(command);
					if (ribbonCtrl != null)
					{
						if (checkedItem && ribbonCtrl is RibbonControlButton)
						{
							ribbonCtrl.Description = "Checked";
							(ribbonCtrl as RibbonControlButton).IsChecked = bChecked;
						}
						menuRibbonControls.Add(ribbonCtrl);
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// defaultIndex starts at 1 and gains one for each paste item added. Counting list
		/// positions from zero, two permitted pastes occupy 0 and 1, New Component takes 2 and
		/// Activate lands on 3. The index therefore follows the Activate entry, provided New
		/// Component was added.
		/// </summary>
		private void BuildTopComponentContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			int defaultIndex = 1;

			if (AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_PasteAutoCADGeom, menuRibbonControls) )
			{
				defaultIndex ++;
			}
			
			if (AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Paste, menuRibbonControls) )
			{
				defaultIndex ++;
			}		

			if (AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxMenu_PasteComponentNew, menuRibbonControls) )
			{
				defaultIndex ++;
			}

			// New Component's result is not counted, so the default index computed above assumes
			// it is present.
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewComponent, menuRibbonControls);

			AddContextMenuItemFromCmdId(Names.Commands.ActivateObjectCommand, false, false, menuRibbonControls);

			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Copy,  menuRibbonControls);
			
			// The assembly's top component itself gets no cut, save-as, make-independent or ground
			// items. The later check below also leaves out delete for it.
			if (mTargetNode != mBrowserControl.AssemblyTree.TopComponent)
			{			
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Cut, menuRibbonControls);
					
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxMenu_ComponentSaveAs, menuRibbonControls);
				
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_MakeIndependent, menuRibbonControls);
				
				// The Ground item is a checked entry whose state comes from the instance. A model
				// object without this interface shows it as unchecked.
				IFreewayBrowserContextForComponentInstance browserContext 
								= mTargetNode.ModelObject.Object as IFreewayBrowserContextForComponentInstance;
				bool bChecked = false;
				if (browserContext != null)
				{	
					bChecked = browserContext.IsGrounded();
				}
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_GroundComponent, true, bChecked, menuRibbonControls);
			}
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_InsertInComponent, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Appearance, menuRibbonControls);
			
			// Remove Appearance appears only when the document reports a material override on this
			// component instance.
			if (mTargetNode.ModelObject.Object is ComponentInstance)
			{
				ComponentInstance compInstance = mTargetNode.ModelObject.Object as ComponentInstance;
				
				if (mBrowserControl.FreewayDocument.ComponentMaterailOverride(compInstance))
				{
					AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AppearanceRemove, menuRibbonControls);
				}
			}
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_DissolveAllFeatures, menuRibbonControls);
			
			if (mTargetNode != mBrowserControl.AssemblyTree.TopComponent)
			{
				AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
			}

			// Here the default index is assigned before the controls are set. The feature and
			// sketch builders set it after.
			if(mActiveCtxMenu != null)
  			{
				mActiveCtxMenu.DefaultIndex = defaultIndex;
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		/// <summary>
		/// Same content as the top-component menu. Components shown beneath a constraint node
		/// return before any items are set, leaving the row check in ShowContextMenu to drop the
		/// window.
		/// </summary>
		private void BuildComponentContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			int defaultIndex = 1;

			if (mTargetNode.Parent is BrowserAssyConstraintNode)			
			{
				return;
			}	

			if (AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_PasteAutoCADGeom, menuRibbonControls) )
			{
				defaultIndex ++;
			}
			
			if (AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Paste, menuRibbonControls) )
			{
				defaultIndex ++;
			}		

			if (AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxMenu_PasteComponentNew, menuRibbonControls) )
			{
				defaultIndex ++;
			}

			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewComponent, menuRibbonControls);

			AddContextMenuItemFromCmdId(Names.Commands.ActivateObjectCommand, false, false, menuRibbonControls);

			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Copy,  menuRibbonControls);
			
			if (mTargetNode != mBrowserControl.AssemblyTree.TopComponent)
			{			
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Cut, menuRibbonControls);
					
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxMenu_ComponentSaveAs, menuRibbonControls);
				
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_MakeIndependent, menuRibbonControls);
				
				IFreewayBrowserContextForComponentInstance browserContext 
								= mTargetNode.ModelObject.Object as IFreewayBrowserContextForComponentInstance;
				bool bChecked = false;
				if (browserContext != null)
				{	
					bChecked = browserContext.IsGrounded();
				}
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_GroundComponent, true, bChecked, menuRibbonControls);
			}
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_InsertInComponent, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Appearance, menuRibbonControls);
			
			if (mTargetNode.ModelObject.Object is ComponentInstance)
			{
				ComponentInstance compInstance = mTargetNode.ModelObject.Object as ComponentInstance;
				
				if (mBrowserControl.FreewayDocument.ComponentMaterailOverride(compInstance))
				{
					AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AppearanceRemove, menuRibbonControls);
				}
			}
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_DissolveAllFeatures, menuRibbonControls);
			
			if (mTargetNode != mBrowserControl.AssemblyTree.TopComponent)
			{
				AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
			}

			if(mActiveCtxMenu != null)
  			{
				mActiveCtxMenu.DefaultIndex = defaultIndex;
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}		

		/// <summary>
		/// Shared by body, solid and quilt nodes. Remove Appearance requires a material override on
		/// the body, and Reverse Normal appears only for surface bodies. Unstitch and Thicken
		/// appear only for quilt nodes. No default index is set.
		/// </summary>
		private void BuildBodyContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Copy,  menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Cut, menuRibbonControls);
				
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Appearance, menuRibbonControls);
			
			if (mTargetNode.ModelObject.Object is Autodesk.Catalyst.Components.Body.Objects.Body)
			{
				Autodesk.Catalyst.Components.Body.Objects.Body body = mTargetNode.ModelObject.Object as Autodesk.Catalyst.Components.Body.Objects.Body;
				if (mBrowserControl.FreewayDocument.BodyMaterailOverride(body))
				{
					AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AppearanceRemove, menuRibbonControls);
				}

				if (body.IsSurface())
				{
					AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_ReverseSurfaceNormal, menuRibbonControls);
				}
			}
			
  			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_DissolveAllFeatures, menuRibbonControls);
			
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);

			if (mTargetNode is BrowserQuiltNode)
			{
  				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Unstitch, menuRibbonControls);
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Thicken, menuRibbonControls);
			}

			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Validate, menuRibbonControls);
				
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		/// <summary>
		/// Mesh nodes offer appearance, conditional appearance removal and delete or remove only.
		/// </summary>
		private void BuildMeshContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Appearance, menuRibbonControls);
			
			if (mTargetNode.ModelObject.Object is Autodesk.Catalyst.Components.Body.Objects.Body)
			{
				Autodesk.Catalyst.Components.Body.Objects.Body body = mTargetNode.ModelObject.Object as Autodesk.Catalyst.Components.Body.Objects.Body;
				if (mBrowserControl.FreewayDocument.BodyMaterailOverride(body))
				{
					AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AppearanceRemove, menuRibbonControls);
				}
			}
			
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
			
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}		
		
		/// <summary>
		/// Only paste items are offered. Their results are ignored, so if both are refused the menu
		/// is empty and never shown.
		/// </summary>
		private void BuildBodyGroupContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_PasteAutoCADGeom, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Paste, menuRibbonControls);
				
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}		
		/// <summary>
		/// Adds nothing and never sets controls, so sketch group nodes get no menu.
		/// </summary>
		private void BuildSketchGroupContextMenu()
		{
		}
		
		/// <summary>
		/// Gap, near miss, overlap and short edge groups count as holding unstitched surfaces.
		/// </summary>
		private bool HasUnstitchedSurfaces(FreewaySurfaceGroup group)
		{
			SurfaceGroupType groupType = group.SurfaceGroupType;
			
			if(groupType == SurfaceGroupType.Gap ||  											
			   groupType == SurfaceGroupType.NearMiss ||  				    
 			   groupType == SurfaceGroupType.Overlap ||   				   
			   groupType == SurfaceGroupType.ShortEdge ) 
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Like HasUnstitchedSurfaces but without Gap. Example: a Gap group has unstitched surfaces
		/// yet is not invalid.
		/// </summary>
		private bool IsInvalidSurfacesGroup(FreewaySurfaceGroup group)
		{
			SurfaceGroupType groupType = group.SurfaceGroupType;
			
			if(groupType == SurfaceGroupType.NearMiss 	||  				   
 			   groupType == SurfaceGroupType.Overlap  	||    				 
			   groupType == SurfaceGroupType.ShortEdge ) 
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the fixed items first. It then scans the document selection and adds Move To Group
		/// only if some selected body, face or surface group qualifies to be moved into the clicked
		/// group.
		/// </summary>
		private void BuildSurfaceGroupContextMenu()
		{	
			RibbonControls menuRibbonControls = new RibbonControls();
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Paste, menuRibbonControls);
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewGroup, menuRibbonControls);
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Stitch, menuRibbonControls);
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Appearance, menuRibbonControls);
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Validate, menuRibbonControls);
			
			// The active document is assumed to be a FreewayDocument with a selection set.
			FreewayDocument doc = mBrowserControl.Application.ActiveDocument as FreewayDocument;
			SelectionSet selset = doc.SelectionSet;
			
			Autodesk.Catalyst.Components.Core.Utility.PathedObject pathedObj = mTargetNode.MakePathedObject();			
			FreewaySurfaceGroup group = pathedObj.Object as FreewaySurfaceGroup;
			
			bool bFound = false;
			int cnt = selset.Count;
			for (int i = 0; i < cnt; ++i)
			{
				Autodesk.Catalyst.Components.Core.Utility.PathedObject po = selset[i];
				FreewayBody body = po.Object as FreewayBody;
			
				// A selected face is traced to its body by copying its path and popping the last
				// two entries, then reading the object that remains.
				if (body == null && po.Object is FreewayFace)
				{
					Autodesk.Catalyst.Components.Core.Utility.PathedObject tmp = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(po);
					tmp.Pop();
					tmp.Pop();
			
					body = tmp.Object as FreewayBody;
				}
			
				if (body != null)
				{
					FreewaySurfaceGroup sgrp = body.Group;
					// A selected body qualifies when it belongs to a group other than the target.
					// A quilt is excluded if its own group holds unstitched surfaces. Example: a
					// solid from another group qualifies, while a quilt in a Gap group does not.
					if (sgrp != null && sgrp != group &&
						(!body.IsQuilt() || !HasUnstitchedSurfaces(sgrp)))
					{
						bFound = true;
						break;
					}
				}
				else 
				{
					// A selected surface group qualifies only if the target group is not invalid,
					// the selected group holds unstitched surfaces and it contains at least one
					// body.
					FreewaySurfaceGroup sgrp = po.Object as FreewaySurfaceGroup;
					if (!IsInvalidSurfacesGroup(group) && sgrp != null && HasUnstitchedSurfaces(sgrp) && sgrp.BodyCount > 0)
					{
						bFound = true;
						break;
					}
				}
			}
			if (bFound)
			{
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_MoveToGroup, menuRibbonControls);
			}
			
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		/// <summary>
		/// The surfaces node offers only New Group and Validate.
		/// </summary>
		private void BuildSurfacesContextMenu()
		{	
			RibbonControls menuRibbonControls = new RibbonControls();
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewGroup, menuRibbonControls);
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Validate, menuRibbonControls);
			
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}		
		/// <summary>
		/// Annotation planes offer only delete, or remove when they sit directly under a folder.
		/// </summary>
		private void BuildAnnotationPlaneContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);

			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}

		private void BuildNamedViewContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();	
			
			BrowserNamedViewNode namedViewNode = mTargetNode as BrowserNamedViewNode;
			string nvName = namedViewNode.Name;

			// The four standard views compared here cannot be deleted or removed, but they can
			// still be redefined.
			if(!nvName.Equals(Resources.NamedViewTop) && !nvName.Equals(Resources.NamedViewFront) &&		
			   !nvName.Equals(Resources.NamedViewRight) && !nvName.Equals(Resources.NamedViewISO))
			{
				AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
			}
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_RedefineNamedView, menuRibbonControls);
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		/// <summary>
		/// Weak features skip the edit, copy and conversion items and keep only dissolve and
		/// delete. defaultIndex stays -1 unless the feature reports itself smart-editable; it
		/// becomes 0 then, because the edit item is the first one added.
		/// </summary>
		private void BuildFeatureContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			int defaultIndex = -1;

			IFreewayFeatureObject feature = mTargetNode.ModelObject.Object as IFreewayFeatureObject;
			if (!feature.IsWeak)
			{ 
				string dependendCmd = null;
				if (feature != null && feature.IsSmartEditableFeature(out dependendCmd))
				{
					AddContextMenuItemFromFeature(feature, dependendCmd, false, false, menuRibbonControls); 
					defaultIndex = 0;
				}
				
				// The out value set by IsCopyable overwrites dependendCmd but is not read
				// afterwards. Only the bool result decides whether copy and cut are offered.
				if (feature != null && feature.IsCopyable(out dependendCmd))
				{
					AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Copy,  menuRibbonControls);
					AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Cut, menuRibbonControls);
				}

				// Each of hole, extrude and revolve offers conversion to the other two, every
				// option gated by the feature's own CanChangeTo check.
				FreewayHoleFeature holeFeature = feature as FreewayHoleFeature;
				if (holeFeature != null)
				{
				       if (holeFeature.CanChangeToExtrude())
				       {
					       AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_FeatureToExtrude, menuRibbonControls);
				       }
				       if (holeFeature.CanChangeToRevolve())
				       {
					       AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_FeatureToRevolve, menuRibbonControls);
				       }
				}

				FreewayExtrudeFeature extFeature = feature as FreewayExtrudeFeature;
				if (extFeature != null)
				{
				       if (extFeature.CanChangeToHole())
				       {
					       AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_FeatureToHole, menuRibbonControls);
				       }
				       if (extFeature.CanChangeToRevolve())
				       {
					       AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_FeatureToRevolve, menuRibbonControls);
				       }
				}
				
				FreewayRevolveFeature revolveFeature = feature as FreewayRevolveFeature;
				if (revolveFeature != null)
				{
				       if (revolveFeature.CanChangeToHole())
				       {
					       AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_FeatureToHole, menuRibbonControls);
				       }
				       if (revolveFeature.CanChangeToExtrude())
				       {
					       AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_FeatureToExtrude, menuRibbonControls);
				       }
				}
			}			
			// Dissolve and delete or remove are added for every feature, weak or not.
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_DissolveFeature, menuRibbonControls);
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
				mActiveCtxMenu.DefaultIndex = defaultIndex;
			}
		}
		
		/// <summary>
		/// Adds nothing, so face count nodes get no menu.
		/// </summary>
		private void BuildFaceCountContextMenu()
		{
		}
		
		private void BuildFaceSetContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
	
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		private void BuildPatternOccurrenceContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_DissolveFeature, menuRibbonControls);
			
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
	
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}

		/// <summary>
		/// Offers delete or remove, Slice Graphics and New Sketch. New Sketch has no menu text in
		/// AddContextMenuItem, so it is added by command id directly.
		/// </summary>
		private void BuildWorkPlaneContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
			SceneSlicer slicer = mBrowserControl.FreewayDocument.SceneSlicer as SceneSlicer;
			bool slicing = slicer.IsSliced;
 			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_SliceGraphics, false, false, menuRibbonControls);
 			AddContextMenuItemFromCmdId(Names.Commands.NewSketchCommand, false, false, menuRibbonControls);
 			
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		/// <summary>
		/// Same as the work plane menu but without delete, since origin planes offer only slicing
		/// and a new sketch.
		/// </summary>
		private void BuildOriginWorkPlaneContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			
			SceneSlicer slicer = mBrowserControl.FreewayDocument.SceneSlicer as SceneSlicer;
			bool slicing = slicer.IsSliced;			
 			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_SliceGraphics, false, false, menuRibbonControls);
 			AddContextMenuItemFromCmdId(Names.Commands.NewSketchCommand, false, false, menuRibbonControls);
 
 			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		/// <summary>
		/// Canvas items appear in a fixed order, and each is resolved through its command. Any
		/// command that is not registered is skipped silently.
		/// </summary>
		private void BuildCanvasContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();

			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_EditCanvas, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_CanvasCalibrate, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_CanvasTransparency, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_CanvasBackGround, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_UpdateCanvas, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_EditCanvasInAliasSketch, menuRibbonControls);
			
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);

			if (mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		private void BuildWorkAxisContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
 
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}		
		
		private void BuildWorkPointContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
 
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		/// <summary>
		/// Paste items come first, so DefaultIndex 0 names the edit entry only when neither paste
		/// is permitted. Example: with no permitted paste, the edit entry sits at position 0 and
		/// delete at 1.
		/// </summary>
		private void BuildSketchContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
						
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_PasteAutoCADGeom, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Paste, menuRibbonControls);
			
			// The dedicated Edit Sketch control, found by its text, is preferred. If it is
			// missing, the generic activate control bound to the command is used instead.
			RibbonControl ribCtrl = GetRibbonControl(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.RibbonControlEditSketch);
			if (ribCtrl != null)
			{
				AddContextMenuItemFromRibCtrl(ribCtrl, Names.Commands.ActivateObjectCommand, false, false, menuRibbonControls);
			}
			else
			{
				AddContextMenuItemFromCmdId(Names.Commands.ActivateObjectCommand, false, false, menuRibbonControls);
			}
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);

			SceneSlicer slicer = mBrowserControl.FreewayDocument.SceneSlicer as SceneSlicer;
			bool slicing = slicer.IsSliced;
 			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_SliceGraphics, false, false, menuRibbonControls);
 			 
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
  				mActiveCtxMenu.DefaultIndex = 0;
			}
		}
		
		/// <summary>
		/// Folder nodes can hold favorites. Delete or remove is left out when the folder is the
		/// browser's top component.
		/// </summary>
		private void BuildFolderNodeContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewFavoriteFolder, menuRibbonControls);
			if (mTargetNode != mTargetNode.Browser.TopComponent)
			{
				AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);
			}
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AddSearchEntToFavoriteFolder, menuRibbonControls);
			
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		private void BuildRelationshipContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);

			if (mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		/// <summary>
		/// Suppress is a checked item that reflects the constraint's current state. A model object
		/// without the constraint interface shows it as unchecked.
		/// </summary>
		private void BuildAssyConstraintContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();

			IFreewayBrowserContextForConstraint browserContext 
							= mTargetNode.ModelObject.Object as IFreewayBrowserContextForConstraint;
			bool bSuppressed = false;
			if (browserContext != null)
			{	
				bSuppressed = browserContext.IsSuppressed();
			}
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AssemblyEditConstraint, menuRibbonControls);
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AssemblySuppressConstraint, true, bSuppressed, menuRibbonControls);
			
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);

			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		private void BuildNamedViewsGroupNodeContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();	
			
			AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_NewNamedView, menuRibbonControls);
			
			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}		
		
		/// <summary>
		/// Yields a menu text, not a command id, which AddContextMenuItem maps to the
		/// remove-from-favorites or delete command. The remove text is chosen when the node's
		/// direct parent is a folder and the node is not itself a folder. Example: a body under a
		/// folder gives remove, while a folder under a folder gives delete.
		/// </summary>
		private string CheckDeleteOrRemove
		{ 
			get
			{ 
				if(mTargetNode.Parent is FolderNode && !(mTargetNode is FolderNode))
				{
					return Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_RemoveFavoriteFolder; 
				}
				else
				{
					return Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_Delete;
				}		
			}
		}
		
		/// <summary>
		/// Used for Eye gadget hits. Only component nodes receive items, so any other node gets an
		/// empty list and no menu. The top component offers Unisolate only while the document holds
		/// isolate state; every other component offers Isolate.
		/// </summary>
		private void BuildVisibilityContextMenu(BrowserNode node)
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			
			if(node is BrowserComponentNode)
			{
				AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AllComponentVisibile, menuRibbonControls);
				
				if (node is TopBrowserComponentNode)
				{
					if(mTargetNode.Browser.BrowserControl.FreewayDocument.ObjectsToggledInIsolate != null)
					{
							AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_UnIsolateComponent, menuRibbonControls);
					}
				}
				else
				{
					AddContextMenuItem(Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_IsolateComponent, menuRibbonControls);				
				}
			}

			if (mActiveCtxMenu != null)
			{
				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
		/// <summary>
		/// Section planes offer only delete, or remove when they sit directly under a folder.
		/// </summary>
		private void BuildSectionPlaneContextMenu()
		{
			RibbonControls menuRibbonControls = new RibbonControls();
			
			AddContextMenuItem(  CheckDeleteOrRemove, menuRibbonControls);

			if(mActiveCtxMenu != null)
  			{
  				mActiveCtxMenu.SetRibbonControls(menuRibbonControls);
			}
		}
		
	}
}

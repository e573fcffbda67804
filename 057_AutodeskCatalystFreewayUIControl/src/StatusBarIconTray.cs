/*
 * Builds the icon tray on the right of the status bar: seven toggle buttons, each bound to a
 * command registered in the application's command manager, then one push button that shows or
 * hides a document selector. The constructor does all the work and adds the buttons through the
 * status-bar proxy, converting each bitmap with GetBitmapSourceFromBitmap and each tooltip with
 * BuildActualTooltip. Every toggle is also wrapped in a StatusBarButton that its command is
 * advised of. The constructor ends by registering the tray on the application, after which
 * EnableDocSelector can close a pinned selector and enable or disable its button.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.StatusBar
{
        using System;
        using System.Collections.Generic;
        using System.Drawing;
        using System.IO;
        using System.Resources;
        using System.Windows.Input;
        using System.Windows.Interop;
        using System.Windows.Media;
        using System.Windows.Media.Imaging;
        using Autodesk.Catalyst.Components.Controls.Objects;
        using Autodesk.Catalyst.Components.Framework.Objects;
        using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
        using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
        using Autodesk.Catalyst.Freeway.Components.Application.Objects;
        using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
        using Autodesk.Catalyst.Freeway.Properties;
        using Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls;
        using Autodesk.Catalyst.UI.Common.HUDs.DocSelector;
        using Autodesk.Catalyst.UI.Hosts.Objects.Standard;
        using Autodesk.Windows;

        /// <summary>
        /// Class that manages the tray of icons that reside on the right side of the status bar.
        /// </summary>
        public class StatusBarIconTray : IStatusBarIconTray
        {
            /// <summary>
            /// Kept from the constructor argument; the constructor reads its status-bar support and
            /// its command manager, so it must be non-null and already provide both.
            /// </summary>
            private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication = null;

            /// <summary>
            /// One handler instance is shared by all eight buttons.
            /// </summary>
            private RibbonItemCommandHandler mRibbonItemCommandHandler = null;

            /// <summary>
            /// Size requested when loading the grid icon resource, the only image that comes from
            /// an Icon rather than a Bitmap.
            /// </summary>
            Size IconSmallSize = new Size(16, 16);

            /// <summary>
            /// Kept so EnableDocSelector can reach the LaunchDocSelectorAction stored in the
            /// button's CommandParameter and change the button's enabled state.
            /// </summary>
            private RibbonButton mbtnDocSelector = null;

            /// <summary>
            /// Initializes a new instance of the <see cref="StatusBarIconTray"/> class.
            /// </summary>
            /// <param name="application">The application.</param>
            /// <param name="ribbonItemCommandHandler">The ribbon item command handler.</param>
            public StatusBarIconTray(Autodesk.Catalyst.Components.Framework.Objects.Application application, RibbonItemCommandHandler ribbonItemCommandHandler)
            {
                this.mApplication = application;
                this.mRibbonItemCommandHandler = ribbonItemCommandHandler;

                // One selector and one action per tray; the action is not run here, only attached
                // to the document-selector button further down.
                DocSelector docSelector = new DocSelector(this.mApplication);
                LaunchDocSelectorAction launcher = new LaunchDocSelectorAction(docSelector);

                // The (object) cast lets the as-conversion compile whatever the declared type of
                // the support is; if the support is not a StandardHostSupportForStatusBarProxy the
                // result is null, and the first AddRightItem call throws NullReferenceException.
                StandardHostSupportForStatusBarProxy standardProxy = (object)this.mApplication.MDIParent.ControlSupport.SupportForStatusBar as StandardHostSupportForStatusBarProxy;
                // Each toggle below follows the same steps: set the Id to the command name, set
                // the image and the shared handler, and build the tooltip. It then looks up the
                // command under the Id, stores it as CommandParameter and adds the button to the
                // tray. Finally it wraps the button in a StatusBarButton and advises the command
                // of that wrapper.
                RibbonToggleButton btnConstraintVisibility = new RibbonToggleButton();
                btnConstraintVisibility.Id = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSketchGeomConstraintVisibleCommand;
                btnConstraintVisibility.Image = GetBitmapSourceFromBitmap(FreewayResource.Constrain_Perpendicular);
                btnConstraintVisibility.CommandHandler = mRibbonItemCommandHandler;
                Autodesk.Catalyst.Components.Controls.Objects.ToolTips sketchGeomConstratinToolTips = new Autodesk.Catalyst.Components.Controls.Objects.ToolTips(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSketchGeomConstraintVisibleCommand);
                btnConstraintVisibility.ToolTip = BuildActualTooltip(sketchGeomConstratinToolTips.ActiveToolTip());
                // The cast requires Commands to be a Dictionary<string, Command>, and the indexer
                // throws KeyNotFoundException if no command is registered under this name, so
                // every command used here must be registered before the tray is built.
                Command constrainVisibilityCommand = ((Dictionary<string, Command>)mApplication.CommandManager.Commands)[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSketchGeomConstraintVisibleCommand];
                btnConstraintVisibility.CommandParameter = constrainVisibilityCommand;
                standardProxy.AddRightItem(btnConstraintVisibility);
                // The wrapper is a local, so after the constructor returns it is reachable only
                // through whatever Advise keeps; its UnderlyingControls set is its only link to
                // the ribbon toggle.
                StatusBarButton btnSketchConstraint = new StatusBarButton();
                ((IControl)btnSketchConstraint).UnderlyingControls.Add(btnConstraintVisibility);
                ((IControlHandler)constrainVisibilityCommand).Advise(btnSketchConstraint);

                RibbonToggleButton btnCurvatureVisibility = new RibbonToggleButton();
                btnCurvatureVisibility.Id = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleCurvatureCombCommand;
                btnCurvatureVisibility.Image = GetBitmapSourceFromBitmap(FreewayResource.EdgeEvaluation16);
                btnCurvatureVisibility.CommandHandler = mRibbonItemCommandHandler;
                // The tooltip key here is ToggleCurvatureComb, while the Id and command lookup use
                // ToggleCurvatureCombCommand; the following buttons likewise use separate tooltip
                // names, and only the constraint toggle reuses its command name.
                Autodesk.Catalyst.Components.Controls.Objects.ToolTips EdgeVisibilitiesToolTips = new Autodesk.Catalyst.Components.Controls.Objects.ToolTips(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleCurvatureComb);
                btnCurvatureVisibility.ToolTip = BuildActualTooltip(EdgeVisibilitiesToolTips.ActiveToolTip());
                Command toggleCurveComb = ((Dictionary<string, Command>)mApplication.CommandManager.Commands)[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleCurvatureCombCommand];
                btnCurvatureVisibility.CommandParameter = toggleCurveComb;

                standardProxy.AddRightItem(btnCurvatureVisibility);
                StatusBarButton btnEdgeSymmetry = new StatusBarButton();
                ((IControl)btnEdgeSymmetry).UnderlyingControls.Add(btnCurvatureVisibility);
                ((IControlHandler)toggleCurveComb).Advise(btnEdgeSymmetry);

                RibbonToggleButton btnEdgeSymmetryVisibility = new RibbonToggleButton();
                btnEdgeSymmetryVisibility.Id = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleAliasEditEdgeSymmetryCommand;
                btnEdgeSymmetryVisibility.Image = GetBitmapSourceFromBitmap(FreewayResource.AliasF_SymmetryOn);
                btnEdgeSymmetryVisibility.CommandHandler = mRibbonItemCommandHandler;
                Autodesk.Catalyst.Components.Controls.Objects.ToolTips edgeSymmetryToolTips = new Autodesk.Catalyst.Components.Controls.Objects.ToolTips(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSymmetry);
                btnEdgeSymmetryVisibility.ToolTip = BuildActualTooltip(edgeSymmetryToolTips.ActiveToolTip());
                Command toggleEdgeSymmetry = ((Dictionary<string, Command>)mApplication.CommandManager.Commands)[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleAliasEditEdgeSymmetryCommand];
                btnEdgeSymmetryVisibility.CommandParameter = toggleEdgeSymmetry;

                standardProxy.AddRightItem(btnEdgeSymmetryVisibility);
                StatusBarButton btnEdgeSymmetryButton = new StatusBarButton();
                ((IControl)btnEdgeSymmetryButton).UnderlyingControls.Add(btnEdgeSymmetryVisibility);
                ((IControlHandler)toggleEdgeSymmetry).Advise(btnEdgeSymmetryButton);

                RibbonToggleButton btnEdgeLockModeVisible = new RibbonToggleButton();
                btnEdgeLockModeVisible.Id = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleAliasEditEdgeLockModeCommand;
                btnEdgeLockModeVisible.Image = this.GetBitmapSourceFromBitmap(FreewayResource.Lock_locked);
                btnEdgeLockModeVisible.CommandHandler = mRibbonItemCommandHandler;
                Autodesk.Catalyst.Components.Controls.Objects.ToolTips edgeLockToolTips = new Autodesk.Catalyst.Components.Controls.Objects.ToolTips(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleLockEdges);
                btnEdgeLockModeVisible.ToolTip = BuildActualTooltip(edgeLockToolTips.ActiveToolTip());
                Command toggleEdgeLockMode = ((Dictionary<string, Command>)mApplication.CommandManager.Commands)[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleAliasEditEdgeLockModeCommand];
                btnEdgeLockModeVisible.CommandParameter = toggleEdgeLockMode;

                standardProxy.AddRightItem(btnEdgeLockModeVisible);
                StatusBarButton btnLockEdges = new StatusBarButton();
                ((IControl)btnLockEdges).UnderlyingControls.Add(btnEdgeLockModeVisible);
                ((IControlHandler)toggleEdgeLockMode).Advise(btnLockEdges);

                RibbonToggleButton btnDimensionVisibility = new RibbonToggleButton();
                btnDimensionVisibility.Id = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleDimensionVisibleCommand;
                btnDimensionVisibility.Image = this.GetBitmapSourceFromBitmap(FreewayResource.iconPreciseInput);
                btnDimensionVisibility.CommandHandler = mRibbonItemCommandHandler;
                Autodesk.Catalyst.Components.Controls.Objects.ToolTips dimensionVisibilityToolTips = new Autodesk.Catalyst.Components.Controls.Objects.ToolTips(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleDimensionVisible);
                btnDimensionVisibility.ToolTip = BuildActualTooltip(dimensionVisibilityToolTips.ActiveToolTip());
                Command toggleDimensionVis = ((Dictionary<string, Command>)mApplication.CommandManager.Commands)[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleDimensionVisibleCommand];
                btnDimensionVisibility.CommandParameter = toggleDimensionVis;

                standardProxy.AddRightItem(btnDimensionVisibility);
                StatusBarButton btnDimensionVis = new StatusBarButton();
                ((IControl)btnDimensionVis).UnderlyingControls.Add(btnDimensionVisibility);
                ((IControlHandler)toggleDimensionVis).Advise(btnDimensionVis);

                RibbonToggleButton btnSketchGridVisibility = new RibbonToggleButton();
                btnSketchGridVisibility.Id = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSketchGridCommand;
                // The grid image is an Icon resource: the Icon constructor picks the image closest
                // to 16x16 from it, and ToBitmap turns that into a Bitmap so it can go through the
                // same conversion as the others.
                System.Drawing.Icon icon = new System.Drawing.Icon(FreewayResource.IconViewGrid, IconSmallSize);
                btnSketchGridVisibility.Image = this.GetBitmapSourceFromBitmap(icon.ToBitmap());
                btnSketchGridVisibility.CommandHandler = mRibbonItemCommandHandler;
                Autodesk.Catalyst.Components.Controls.Objects.ToolTips gridVisiblityToolTips = new Autodesk.Catalyst.Components.Controls.Objects.ToolTips(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSketchGrid);
                btnSketchGridVisibility.ToolTip = BuildActualTooltip(gridVisiblityToolTips.ActiveToolTip());
                Command toggleSketchGrid = ((Dictionary<string, Command>)mApplication.CommandManager.Commands)[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSketchGridCommand];
                btnSketchGridVisibility.CommandParameter = toggleSketchGrid;

                standardProxy.AddRightItem(btnSketchGridVisibility);
                StatusBarButton btnGridVis = new StatusBarButton();
                ((IControl)btnGridVis).UnderlyingControls.Add(btnSketchGridVisibility);
                ((IControlHandler)toggleSketchGrid).Advise(btnGridVis);

                RibbonToggleButton btnSnapping = new RibbonToggleButton();
                btnSnapping.Id = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSnappingCommand;
                btnSnapping.Image = this.GetBitmapSourceFromBitmap(FreewayResource.IconSnapping);
                btnSnapping.CommandHandler = mRibbonItemCommandHandler;
                Autodesk.Catalyst.Components.Controls.Objects.ToolTips snapToolTips = new Autodesk.Catalyst.Components.Controls.Objects.ToolTips(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSnapping);
                btnSnapping.ToolTip = BuildActualTooltip(snapToolTips.ActiveToolTip());
                Command toggleSnappingCommand = ((Dictionary<string, Command>)mApplication.CommandManager.Commands)[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleSnappingCommand];
                btnSnapping.CommandParameter = toggleSnappingCommand;

                standardProxy.AddRightItem(btnSnapping);
                StatusBarButton btnSnappingVis = new StatusBarButton();
                ((IControl)btnSnappingVis).UnderlyingControls.Add(btnSnapping);
                ((IControlHandler)toggleSnappingCommand).Advise(btnSnappingVis);

                // The document-selector button differs from the toggles: it is a plain
                // RibbonButton with no Id, its CommandParameter is the LaunchDocSelectorAction
                // rather than a Command, and it has no StatusBarButton wrapper or Advise call.
                RibbonButton btnDocSelector = new RibbonButton();
                btnDocSelector.Image = this.GetBitmapSourceFromBitmap(FreewayResource.IconSelectorButton);
                btnDocSelector.CommandHandler = this.mRibbonItemCommandHandler;
                Autodesk.Catalyst.Components.Controls.Objects.ToolTips docSelectorToolTips = new Autodesk.Catalyst.Components.Controls.Objects.ToolTips(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.DocumentSelector);
                btnDocSelector.ToolTip = BuildActualTooltip(docSelectorToolTips.ActiveToolTip());
                btnDocSelector.CommandParameter = launcher;
                standardProxy.AddRightItem(btnDocSelector);

                // Kept in a field because this is the only button the tray changes after
                // construction.
                this.mbtnDocSelector = btnDocSelector;

                // The as-cast yields null for any application that is not this derived type, and
                // the assignment then throws; registering the tray here is what lets code holding
                // the application reach this tray.
                Autodesk.Catalyst.Freeway.Components.Application.Objects.Application freewayApp = application as Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
                freewayApp.StatusBarIconTray = this;
            }

            /// <summary>
            /// Before the enabled state changes, a pinned selector is unpinned and then toggled by
            /// the action, which hides it when it is showing. Example: pinned and showing with
            /// bEnableIt false gives unpinned, hidden and button disabled; if the selector is not
            /// pinned, only IsEnabled changes, whatever the selector's visibility.
            /// </summary>
            public void EnableDocSelector(bool bEnableIt)
            {
                // The cast requires CommandParameter to still hold the action set in the
                // constructor; anything else throws InvalidCastException.
                LaunchDocSelectorAction launcher = (LaunchDocSelectorAction)this.mbtnDocSelector.CommandParameter;
                if (launcher.UnPin())
                {
                    ((IAction)launcher).Execute();
                }

                mbtnDocSelector.IsEnabled = bEnableIt;
            }
            /// <summary>
            /// Converts a GDI+ bitmap to a WPF BitmapSource: GetHbitmap makes a GDI bitmap handle
            /// and CreateBitmapSourceFromHBitmap copies its pixels. IntPtr.Zero means no palette,
            /// Int32Rect.Empty takes the whole image, and empty size options keep the original
            /// size.
            /// </summary>
            private BitmapSource GetBitmapSourceFromBitmap(Bitmap bitmap)
            {

                return Imaging.CreateBitmapSourceFromHBitmap(
                               bitmap.GetHbitmap(),
                               IntPtr.Zero,
                               System.Windows.Int32Rect.Empty,
                               BitmapSizeOptions.FromEmptyOptions());
            }

            /// <summary>
            /// Translate the plugIn's ToolTip to Ribbon's ToolTip.
            /// </summary>
            /// <param name="toolTip">The tool tip to convert.</param>
            /// <returns>The ribbon tool tip.</returns>
            private RibbonToolTip BuildActualTooltip(IToolTip toolTip)
            {
                // Only a FullToolTip is converted; any other IToolTip, or null, makes this return
                // null, so the button's ToolTip is set to null.
                FullToolTip ft;

                ft = toolTip as FullToolTip;

                // The object cast makes this a reference comparison, bypassing any equality
                // operator the type may define.
                if ((object)ft != null)
                {
                    RibbonToolTip rt = new RibbonToolTip();

                    rt.Title = ft.Title;
                    rt.Content = ft.Content;
                    rt.ExpandedContent = ft.ExpandedContent;
                    rt.IsProgressive = ft.IsProgressive;
                    // An image is attached only when the path is non-null and names an existing
                    // file. The path must also be absolute: FileInfo resolves a relative path
                    // against the current directory, so such a path can pass the Exists check, but
                    // the Uri constructor with UriKind.Absolute then throws UriFormatException.
                    if (ft.ImageUri != null)
                    {
                        FileInfo di = new FileInfo(ft.ImageUri);
                        if (di.Exists)
                        {
                            Uri uri = new Uri(ft.ImageUri, UriKind.Absolute);
                            rt.Image = new BitmapImage(uri);
                        }
                    }
                    // Same check for the expanded image; a missing file leaves ExpandedImage unset
                    // rather than failing.
                    if (ft.ExpandedImageUri != null)
                    {
                        FileInfo di = new FileInfo(ft.ExpandedImageUri);
                        if (di.Exists)
                        {
                            Uri uri = new Uri(ft.ExpandedImageUri, UriKind.Absolute);
                            rt.ExpandedImage = new BitmapImage(uri);
                        }
                    }
                    // Help, command, mouse and shortcut fields are copied without any checks,
                    // unlike the two image paths.
                    rt.CustomContent = ft.CustomContent;
                    rt.IsHelpEnabled = ft.IsHelpEnabled;
                    rt.HelpSource = ft.HelpSource;
                    rt.HelpTopic = ft.HelpTopic;
                    rt.Command = ft.Command;
                    rt.Mouse = ft.Mouse;
                    rt.Shortcut = ft.Shortcut;

                    return rt;
                }

                return null;
            }
        }
}

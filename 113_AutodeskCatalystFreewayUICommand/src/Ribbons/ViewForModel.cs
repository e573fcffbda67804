/*
 * Builds the model-view ribbon tab and its four groups of navigation, display, interface and
 * material controls. Create is the entry point: it takes the ControlDefinitions factory out of the
 * ControlContext and passes it, with the Application, to each of the four group builders, then
 * adds the returned groups to the page in a fixed order. Each builder follows the same steps:
 * create a control from a command name, set its text, icon, size and layout, look up that name in
 * application.CommandManager.Commands and cast the result to IRibbonControlButtonHandler, then
 * attach the control to a split button, subgroup or group. Nothing is kept between calls, so every
 * call builds a new set of controls.
 */
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.UI.Commands.Properties;
using Autodesk.Catalyst.UI.Common.PlugIn;
using System;
using Names = Autodesk.Catalyst.Components.Interfaces.Names;
using FreewayNames = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Resources = Autodesk.Catalyst.Freeway.UI.Commands.Properties.Home3D;

namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
    /// <summary>
    /// Holds no fields and only internal static builder methods, so no state is shared between
    /// calls and each call returns newly created controls.
    /// </summary>
    internal class ViewForModel
    {

 
        #region CreateViewGroup Methods

            /// <summary>
            /// Builds the navigation group: an orbit split button holding free and constrained
            /// orbit, large zoom-pan and zoom buttons, a subgroup holding zoom fit, zoom window and
            /// zoom selected, a separator and a large look-at button. Each handler is whatever the
            /// command table returns for the name at the moment this runs. The explicit cast throws
            /// InvalidCastException when that object does not implement
            /// IRibbonControlButtonHandler, and passes a null reference through unchanged.
            /// </summary>
            internal static RibbonPageGroup CreateViewGroup(ControlDefinitions controlDefinitions, Application application)
            {

                // "Navigation" group.
                RibbonPageGroup ribbonGroup;
                // The group identifier is a string literal here, while the material group takes
                // its identifier from Names.RibbonGroups. The visible caption is set separately
                // from the navigation resource on the next line.
                ribbonGroup = controlDefinitions.CreateRibbonPageGroup("Catalyst-Group-Model-Modify");
                ribbonGroup.Text = ResourcesView.RibbonGroupNavigate;

                // commandName is one variable reused for every control below. Each control's
                // creation and its handler lookup must read it after the assignment meant for that
                // control. Moving a block above its assignment would quietly bind that control to
                // the previous command.
                string commandName = Names.Commands.CommandOrientOrbit;

                // Free orbit controls.

                // split button
                RibbonControlSplitButton orbitSplitButton =
                (RibbonControlSplitButton)(controlDefinitions.CreateRibbonControlSplitButton(commandName, RibbonListButtonStyle.ListOnly));
                // The split button and its first item are both created from CommandOrientOrbit and
                // share text and icon, so the button face matches its first entry. The factory
                // result was cast to RibbonControlSplitButton because the style is ListOnly. The
                // check-list buttons in the other groups pair CheckListOnly with a
                // RibbonControlCheckListButton cast, and a mismatched pair throws
                // InvalidCastException.
                orbitSplitButton.Text = ResourcesView.RibbonControlModifyOrbit;
                orbitSplitButton.Icon = FreewayResource.IconOrbit;
                // Synchronization with the current item is switched on for all three list-style
                // split buttons in this class and switched off for both check-list buttons.
                orbitSplitButton.IsSynchronizedWithCurrentItem = true;
                // IsSplit is true for every ListOnly split button here and false for both
                // check-list buttons, which take the CommandEmptyForModel handler instead of the
                // command they were created with.
                orbitSplitButton.IsSplit = true;
                orbitSplitButton.ListStyle = RibbonSplitButtonListStyle.IconActionText;
                
                // orbit.
                RibbonControlButton orbitButton = controlDefinitions.CreateRibbonControlButton(commandName);
                // The orbit item has no size or orientation of its own. Only the Text, Icon and
                // Handler set here define it.
                orbitButton.Text = ResourcesView.RibbonControlModifyOrbit;
                orbitButton.Icon = FreewayResource.IconOrbit;
                orbitButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                // The split button gets the very same handler object as its orbit item. This copy
                // must come after the item's handler is assigned; swapping the two lines would
                // copy whatever value Handler held before that assignment.
                orbitSplitButton.Handler = orbitButton.Handler;
                // Items keep the order in which they are added, so free orbit comes first and
                // constrained orbit second.
                orbitSplitButton.Items.Add(orbitButton);
                
                // orbit constrained
                commandName = Names.Commands.CommandConstrainedOrbit;
                // The constrained-orbit item only gets its own handler. The split button's own
                // handler stays bound to free orbit regardless of this item.
                RibbonControlButton orbitConstraintButton = controlDefinitions.CreateRibbonControlButton(commandName);
                orbitConstraintButton.Text = ResourcesView.RibbonControlModifyConstrainedOrbit;
                orbitConstraintButton.Icon = FreewayResource.IconOrbitConstrained;
                orbitConstraintButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                orbitSplitButton.Items.Add(orbitConstraintButton);

                commandName = Names.Commands.CommandZoomPan;

                // zoom & pan.
                RibbonControlButton zoompanControlButton = controlDefinitions.CreateRibbonControlButton(commandName);
                // Zoom-pan and zoom are added straight to the group as single large buttons and
                // set no Orientation, unlike the medium buttons that follow.
                zoompanControlButton.Text = ResourcesView.RibbonControlModifyZoomPan;
                zoompanControlButton.Icon = FreewayResource.IconZoomPan;
                zoompanControlButton.RibbonControlSize = RibbonControlSize.LargeButton;
                zoompanControlButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                
                // zoom & pan CMB.
                commandName = Names.Commands.CommandZoomPanCMB;
                RibbonControlButton zoompanControlCMBButton = controlDefinitions.CreateRibbonControlButton(commandName);
                zoompanControlCMBButton.Text = ResourcesView.RibbonControlModifyZoomPan;
                zoompanControlCMBButton.Icon = FreewayResource.IconZoomPan;
                zoompanControlCMBButton.RibbonControlSize = RibbonControlSize.LargeButton;
                zoompanControlCMBButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Zoom.

                commandName = Names.Commands.CommandZoom;
                RibbonControlButton zoomControlButton = controlDefinitions.CreateRibbonControlButton(commandName);
                zoomControlButton.Text = ResourcesView.RibbonControlModifyZoom;
                zoomControlButton.Icon = FreewayResource.IconZoom;
                zoomControlButton.RibbonControlSize = RibbonControlSize.LargeButton;
                zoomControlButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Zoom extents.
                commandName = Names.Commands.CommandZoomFit;
                RibbonControlButton zoomFitButton = controlDefinitions.CreateRibbonControlButton(commandName);
                zoomFitButton.Text = ResourcesView.RibbonControlModifyZoomFit;
                // Zoom fit, zoom window and zoom selected all use MediumButton with horizontal
                // layout and are the three buttons later placed together in the subgroup. Every
                // button added straight to the group uses LargeButton instead.
                zoomFitButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                zoomFitButton.Icon = FreewayResource.IconZoomFit;
                zoomFitButton.RibbonControlSize = RibbonControlSize.MediumButton;
                zoomFitButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Zoom window.
                commandName = Names.Commands.CommandZoomWindow;
                RibbonControlButton zoomWindowButton = controlDefinitions.CreateRibbonControlButton(commandName);
                zoomWindowButton.Text = ResourcesView.RibbonControlModifyZoomWindow;
                zoomWindowButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                zoomWindowButton.Icon = FreewayResource.IconZoomWindow;
                zoomWindowButton.RibbonControlSize = RibbonControlSize.MediumButton;
                zoomWindowButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Zoom selected.
                commandName = Names.Commands.CommandZoomSelected;
                RibbonControlButton zoomSelectedButton = controlDefinitions.CreateRibbonControlButton(commandName);
                // The caption comes from RibbonControlZoomSelected, which has no Modify prefix
                // like its neighbours. Text and command are paired only by these assignments.
                zoomSelectedButton.Text = ResourcesView.RibbonControlZoomSelected;
                zoomSelectedButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                zoomSelectedButton.Icon = FreewayResource.IconZoomSelected;
                zoomSelectedButton.RibbonControlSize = RibbonControlSize.MediumButton;
                zoomSelectedButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Look at selected.
                commandName = Names.Commands.CommandLookAt;
                RibbonControlButton lookatButton = controlDefinitions.CreateRibbonControlButton(commandName);
                lookatButton.Text = ResourcesView.RibbonControlLookSelected;
                // Look-at is the only vertical, large control added to this group after the
                // subgroup, with the separator between the two.
                lookatButton.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
                lookatButton.Icon = FreewayResource.IconLookSelected;
                lookatButton.RibbonControlSize = RibbonControlSize.LargeButton;
                lookatButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Toggle steering wheels.
                commandName = Names.Commands.CommandACShowLastWheel;
                RibbonControlButton wheelButton = controlDefinitions.CreateRibbonControlButton(commandName);
                wheelButton.Text = ResourcesView.RibbonControlToggleSteeringWheel;
                wheelButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                wheelButton.Icon = FreewayResource.IconViewWheel;
                wheelButton.RibbonControlSize = RibbonControlSize.MediumButton;
                wheelButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Add controls.

                ribbonGroup.Controls.Add(orbitSplitButton);
                // Group controls are appended in this sequence: orbit split button, zoom-pan,
                // zoom, the zoom subgroup, a separator and look-at. This sequence is the order of
                // ribbonGroup.Controls.
                ribbonGroup.Controls.Add(zoompanControlButton);
                ribbonGroup.Controls.Add(zoomControlButton);

                // Guid.NewGuid gives the subgroup a new identifier on every call. As a result, two
                // calls never produce the same subgroup name, and the subgroup cannot be found
                // under a fixed name.
                RibbonPageSubGroup zoomRibbonPageSubGroup =
                    controlDefinitions.CreateRibbonPageSubGroup(Guid.NewGuid().ToString());
                zoomRibbonPageSubGroup.Controls.Add(zoomFitButton);
                // Row-break controls sit between the three medium buttons so they are not laid out
                // on one row. The buttons and breaks alternate, and the subgroup ends with zoom
                // selected rather than a break.
                zoomRibbonPageSubGroup.Controls.Add(controlDefinitions.CreateRibbonControlRowBreak());
                zoomRibbonPageSubGroup.Controls.Add(zoomWindowButton);
                zoomRibbonPageSubGroup.Controls.Add(controlDefinitions.CreateRibbonControlRowBreak());
                zoomRibbonPageSubGroup.Controls.Add(zoomSelectedButton);
                ribbonGroup.Controls.Add(zoomRibbonPageSubGroup);

                // The separator follows the subgroup, so it divides the zoom controls from
                // look-at.
                ribbonGroup.Controls.Add(controlDefinitions.CreateRibbonControlSeparator());

                ribbonGroup.Controls.Add(lookatButton);

                // The group is returned unattached. Create is what adds it to the page.
                return ribbonGroup;

            }

        #endregion

        #region CreateAppearanceGroup

            /// <summary>
            /// Builds the appearance group: slice graphics, a projection split button with three
            /// entries, a display-style split button with six entries, a background button, a check
            /// list of six effect items and a zebra analysis button. The projection entries and all
            /// top-level controls are attached only in the block at the end. The order of that
            /// block, not the order of creation, therefore decides the group's control order.
            /// </summary>
            internal static RibbonPageGroup CreateAppearanceGroup(ControlDefinitions controlDefinitions, Application application)
            {

                // "Appearance" group.
                RibbonPageGroup ribbonGroup;
                ribbonGroup = controlDefinitions.CreateRibbonPageGroup("Catalyst-Group-Model-Modify");
                ribbonGroup.Text = ResourcesView.RibbonGroupAppearance;

                // slice graphics
                string commandName = FreewayNames.Commands.SliceGraphicsCommand;
                // The slice-graphics command name comes from the FreewayNames alias rather than
                // Names. Both aliases refer to classes called Names, which is why the using
                // directives rename them.
                RibbonControlButton sliceGraphicsButton = controlDefinitions.CreateRibbonControlButton(commandName);
                sliceGraphicsButton.Text = ResourcesView.RibbonControlSliceGraphics;
                sliceGraphicsButton.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
                sliceGraphicsButton.Icon = FreewayResource.IconSliceGraphics;
                sliceGraphicsButton.RibbonControlSize = RibbonControlSize.LargeButton;
                sliceGraphicsButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Orthographic controls.

                // split button
                commandName = Names.Commands.CommandViewOrthographic;
                // Created under CommandViewOrthographic, the same name its first item uses. Its
                // three items are added only in the attach block near the end of the method, so
                // the split button holds no items until then.
                RibbonControlSplitButton viewOrthographicSplitButton =
                (RibbonControlSplitButton)(controlDefinitions.CreateRibbonControlSplitButton(commandName, RibbonListButtonStyle.ListOnly));
                viewOrthographicSplitButton.Text = ResourcesView.RibbonControlModifyOrthographic;
                viewOrthographicSplitButton.Icon = FreewayResource.IconOrthographic;
                viewOrthographicSplitButton.IsSynchronizedWithCurrentItem = true;
                viewOrthographicSplitButton.IsSplit = true;
                // The split button itself is large and vertical, while the three projection items
                // inside it use horizontal layout and set no size.
                viewOrthographicSplitButton.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
                viewOrthographicSplitButton.ListStyle = RibbonSplitButtonListStyle.IconActionText;
                viewOrthographicSplitButton.RibbonControlSize = RibbonControlSize.LargeButton;

                // orthographic
                RibbonControlButton viewOrthographicButton = controlDefinitions.CreateRibbonControlButton(commandName);
                viewOrthographicButton.Text = ResourcesView.RibbonControlModifyOrthographic;
                viewOrthographicButton.Icon = FreewayResource.IconOrthographic;
                viewOrthographicButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                // commandName still holds CommandViewOrthographic here, so this lookup binds the
                // same command as the split button it belongs to.
                viewOrthographicButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Perspective
                commandName = Names.Commands.CommandViewPerspective;
                RibbonControlButton viewPerspectiveButton = controlDefinitions.CreateRibbonControlButton(commandName);
                viewPerspectiveButton.Text = ResourcesView.RibbonControlModifyPerspective;
                viewPerspectiveButton.Icon = FreewayResource.IconPerspective;
                viewPerspectiveButton.Handler =
                    (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                viewPerspectiveButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

                // perspective ortho faces
                commandName = Names.Commands.CommandViewPerspectiveOrthoFaces;
                RibbonControlButton perspectiveOrthoFacesControlButton =
                    controlDefinitions.CreateRibbonControlButton(commandName);
                perspectiveOrthoFacesControlButton.Text = ResourcesView.RibbonControlModifyPerspectiveOrthoFaces;
                perspectiveOrthoFacesControlButton.Icon = FreewayResource.IconPerspOrthoFaces;
                perspectiveOrthoFacesControlButton.Handler =
                    (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                perspectiveOrthoFacesControlButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

                // Display controls.

                // split button
                commandName = Names.Commands.CommandRenderingShadedWithEdges;
                // Created under CommandRenderingShadedWithEdges, which the first item reuses. The
                // IconActionTextDescription list style with large list images shows each entry's
                // Description, which is why every one of the six items sets one.
                RibbonControlSplitButton renderingShadedWithEdgesSplitButton =
                (RibbonControlSplitButton)(controlDefinitions.CreateRibbonControlSplitButton(commandName, RibbonListButtonStyle.ListOnly));
                renderingShadedWithEdgesSplitButton.Text = ResourcesView.RibbonControlModifyShadedWithEdges;
                renderingShadedWithEdgesSplitButton.Description = ResourcesView.RibbonControlModifyShadedWithEdgesSubText;
                // ShowText is forced on for this split button, so its caption and the Description
                // set above both accompany the icon.
                renderingShadedWithEdgesSplitButton.ShowText = true;
                renderingShadedWithEdgesSplitButton.Icon = FreewayResource.shadedwithedges;
                renderingShadedWithEdgesSplitButton.IsSynchronizedWithCurrentItem = true;
                renderingShadedWithEdgesSplitButton.IsSplit = true;
                renderingShadedWithEdgesSplitButton.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
                renderingShadedWithEdgesSplitButton.ListStyle = RibbonSplitButtonListStyle.IconActionTextDescription;
                renderingShadedWithEdgesSplitButton.RibbonControlSize = RibbonControlSize.LargeButton;
                renderingShadedWithEdgesSplitButton.ListImageSize = RibbonImageSize.Large;

                // shaded with edges
                RibbonControlButton shadedWithEdgesButton = controlDefinitions.CreateRibbonControlButton(commandName);
                shadedWithEdgesButton.Text = ResourcesView.RibbonControlModifyShadedWithEdges;
                shadedWithEdgesButton.Description = ResourcesView.RibbonControlModifyShadedWithEdgesSubText;
                shadedWithEdgesButton.Icon = FreewayResource.shadedwithedges;
                shadedWithEdgesButton.RibbonControlSize = RibbonControlSize.LargeButton;
                shadedWithEdgesButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                // Unlike the projection split button, these items are added right after each is
                // built. Their list order is therefore the order of the blocks below: shaded with
                // edges, shaded, realistic, wireframe model edges, hidden line, wireframe.
                renderingShadedWithEdgesSplitButton.Items.Add(shadedWithEdgesButton);

                // shaded
                commandName = Names.Commands.CommandRenderingShaded;
                RibbonControlButton shadedButton = controlDefinitions.CreateRibbonControlButton(commandName);
                shadedButton.Text = ResourcesView.RibbonControlModifyShaded;
                shadedButton.Description = ResourcesView.RibbonControlModifyShadedSubText;
                shadedButton.Icon = FreewayResource.shaded;
                shadedButton.RibbonControlSize = RibbonControlSize.LargeButton;
                shadedButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                renderingShadedWithEdgesSplitButton.Items.Add(shadedButton);

                // Realistic
                commandName = Names.Commands.CommandRenderingRealistic;
                RibbonControlButton realisticButton = controlDefinitions.CreateRibbonControlButton(commandName);
                realisticButton.Text = ResourcesView.RibbonControlModifyRealistic;
                realisticButton.Description = ResourcesView.RibbonControlModifyRealisticSubText;
                realisticButton.Icon = FreewayResource.realistic;
                realisticButton.RibbonControlSize = RibbonControlSize.LargeButton;
                realisticButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                renderingShadedWithEdgesSplitButton.Items.Add(realisticButton);

                // wireframe model edges
                commandName = Names.Commands.CommandRenderingWireframeModelEdges;
                RibbonControlButton wireframeModelEdgesButton = controlDefinitions.CreateRibbonControlButton(commandName);
                // The three wireframe-family items explicitly start unchecked, while the three
                // shaded and realistic items above set no IsChecked value at all.
                wireframeModelEdgesButton.IsChecked = false;
                wireframeModelEdgesButton.Text = ResourcesView.RibbonControlWireframe;
                wireframeModelEdgesButton.Description = ResourcesView.RibbonControlWireframeSubText;
                wireframeModelEdgesButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                wireframeModelEdgesButton.RibbonControlSize = RibbonControlSize.LargeButton;
                wireframeModelEdgesButton.Icon = FreewayResource.WireFrameModelEdges;
                wireframeModelEdgesButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                renderingShadedWithEdgesSplitButton.Items.Add(wireframeModelEdgesButton);

                // display hidden lines
                commandName = Names.Commands.CommandRenderingHiddenLine;
                RibbonControlButton displayHiddenLinesButton = controlDefinitions.CreateRibbonControlButton(commandName);
                displayHiddenLinesButton.IsChecked = false;
                displayHiddenLinesButton.Text = ResourcesView.RibbonControlWireframeHiddenEdges;
                displayHiddenLinesButton.Description = ResourcesView.RibbonControlWireframeHiddenEdgesSubText;
                displayHiddenLinesButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                displayHiddenLinesButton.RibbonControlSize = RibbonControlSize.LargeButton;
                displayHiddenLinesButton.Icon = FreewayResource.HiddenLine;
                displayHiddenLinesButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                renderingShadedWithEdgesSplitButton.Items.Add(displayHiddenLinesButton);

                // Add Wireframe using Model Edges (rather than Model Faces)
                commandName = Names.Commands.CommandRenderingWireframe;
                RibbonControlButton wireframeButton = controlDefinitions.CreateRibbonControlButton(commandName);
                wireframeButton.IsChecked = false;
                // The CommandRenderingWireframe item takes the visible-edges resource text, and
                // the CommandRenderingWireframeModelEdges item above takes the plain wireframe
                // text. Keep these pairs together when changing either command.
                wireframeButton.Text = ResourcesView.RibbonControlWireframeVisibleEdges;
                wireframeButton.Description = ResourcesView.RibbonControlWireframeVisibleEdgesSubText;
                wireframeButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                wireframeButton.RibbonControlSize = RibbonControlSize.LargeButton;
                wireframeButton.Icon = FreewayResource.WireFrameVisibleEdges;
                wireframeButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                renderingShadedWithEdgesSplitButton.Items.Add(wireframeButton);

                // background. 
                commandName = FreewayNames.Commands.BackgroundCommand;
                RibbonControlButton backgroundButton = controlDefinitions.CreateRibbonControlButton(commandName);
                backgroundButton.Text = ResourcesView.RibbonControlBackground;
                backgroundButton.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
                backgroundButton.Icon = FreewayResource.Background;
                backgroundButton.RibbonControlSize = RibbonControlSize.LargeButton;
                // Background is a single large vertical button added directly to the group,
                // between the display split button and the effects list.
                backgroundButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // effects CMB.
                commandName = Globals.CommandRenderingStyleAmbientOcclusion;
                // The effects list is created with the ambient-occlusion command name and the
                // CheckListOnly style, so the cast is to RibbonControlCheckListButton. Its own
                // Handler is looked up under CommandEmptyForModel rather than that name. The
                // ambient-occlusion handler is attached only to the first item below, which reuses
                // commandName.
                RibbonControlCheckListButton effectsCMBListButton =
                (RibbonControlCheckListButton)(controlDefinitions.CreateRibbonControlSplitButton(commandName,
                                                                                               RibbonListButtonStyle.
                                                                                                   CheckListOnly));
                effectsCMBListButton.IsSynchronizedWithCurrentItem = false;
                effectsCMBListButton.IsSplit = false;
                effectsCMBListButton.Icon = FreewayResource.IconAmbientOcclusionOn32;
                effectsCMBListButton.RibbonControlSize = RibbonControlSize.LargeButton;
                effectsCMBListButton.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
                effectsCMBListButton.Text = ResourcesView.RibbonControlEffects;
                // Handler lookup uses a different key than creation did, so changing commandName
                // above does not change this button's handler.
                effectsCMBListButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[Names.Commands.CommandEmptyForModel];

                // ToolTip for the effectsCMBListButton
                effectsCMBListButton.ToolTips.Clear();
                // Clearing first leaves exactly one tooltip, built from the same Effects resource
                // as the button caption.
                effectsCMBListButton.ToolTips.Add(ToolTips.Create(ResourcesView.RibbonControlEffects));

                // ambient occlusion CMB.
                RibbonControlButton ambientoccclusionCMBButton = controlDefinitions.CreateRibbonControlButton(commandName);
                // Ambient occlusion, floor shadow, silhouettes and floor reflection start
                // unchecked, while antialiasing and adaptive performance start checked. These are
                // only the IsChecked values set when the controls are built.
                ambientoccclusionCMBButton.IsChecked = false;
                ambientoccclusionCMBButton.Text = ResourcesView.RibbonControlAmbientOcclusion;
                ambientoccclusionCMBButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                // Every check-list item turns ShowImage off and sets no icon, so the entries are
                // text only.
                ambientoccclusionCMBButton.ShowImage = false;
                ambientoccclusionCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                effectsCMBListButton.Items.Add(ambientoccclusionCMBButton);

                // floor shadow CMB.
                commandName = Globals.CommandRenderingStyleFloorShadow;
                // Globals supplies the command names for the four rendering-style items.
                // Antialiasing and adaptive performance take theirs from FreewayNames.
                RibbonControlButton floorShadowCMBButton = controlDefinitions.CreateRibbonControlButton(commandName);
                floorShadowCMBButton.IsChecked = false;
                floorShadowCMBButton.Text = ResourcesView.RibbonControlShadow;
                floorShadowCMBButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                floorShadowCMBButton.ShowImage = false;
                floorShadowCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                effectsCMBListButton.Items.Add(floorShadowCMBButton);

                // silhouettes CMB.
                commandName = Globals.CommandRenderingStyleSilhouettes;
                RibbonControlButton silhouettesCMBButton = controlDefinitions.CreateRibbonControlButton(commandName);
                silhouettesCMBButton.IsChecked = false;
                silhouettesCMBButton.Text = ResourcesView.RibbonControlSilhouette;
                silhouettesCMBButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                silhouettesCMBButton.ShowImage = false;
                silhouettesCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                effectsCMBListButton.Items.Add(silhouettesCMBButton);

                // floor reflection CMB.
                commandName = Globals.CommandRenderingStyleFloorReflection;
                RibbonControlButton floorReflectionCMBButton = controlDefinitions.CreateRibbonControlButton(commandName);
                floorReflectionCMBButton.IsChecked = false;
                floorReflectionCMBButton.Text = ResourcesView.RibbonControlFloorReflection;
                floorReflectionCMBButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                floorReflectionCMBButton.ShowImage = false;
                floorReflectionCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                effectsCMBListButton.Items.Add(floorReflectionCMBButton);

                // antialiasing CMB.
                commandName = FreewayNames.Commands.ToggleAntialiasingCommand;
                RibbonControlButton antialiasingCMBButton = controlDefinitions.CreateRibbonControlButton(commandName);
                // Antialiasing is one of the two effect items that start checked.
                antialiasingCMBButton.IsChecked = true;
                antialiasingCMBButton.Text = ResourcesView.RibbonControlAntialiasing;
                antialiasingCMBButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                antialiasingCMBButton.ShowImage = false;
                antialiasingCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                effectsCMBListButton.Items.Add(antialiasingCMBButton);

                // adaptive performance
                commandName = FreewayNames.Commands.ToggleAdaptivePerformanceCommand;
                RibbonControlButton adaptivePerformanceCMBButton = controlDefinitions.CreateRibbonControlButton(commandName);
                // Adaptive performance also starts checked and is the last of the six entries in
                // the effects list.
                adaptivePerformanceCMBButton.IsChecked = true;
                adaptivePerformanceCMBButton.Text = ResourcesView.RibbonControlAdaptivePerformance;
                adaptivePerformanceCMBButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                adaptivePerformanceCMBButton.ShowImage = false;
                adaptivePerformanceCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                effectsCMBListButton.Items.Add(adaptivePerformanceCMBButton);

                // Remove Overrides
                commandName = FreewayNames.Commands.RemoveAppearanceCommand;
                RibbonControlButton removeOverridesButton = controlDefinitions.CreateRibbonControlButton(commandName);
                removeOverridesButton.Text = Properties.Home3D.RibbonControlRemoveAppearance;
                removeOverridesButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // start add Zebra
                commandName = FreewayNames.Commands.CommandZebraEffect;
                // Zebra analysis is a large vertical button. It is built last but attached to the
                // group only in the final block, after the effects list.
                RibbonControlButton zebraButton = controlDefinitions.CreateRibbonControlButton(commandName);
                zebraButton.Text = ResourcesView.RibbonControlZebraAnalysis;
                zebraButton.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
                zebraButton.Icon = FreewayResource.INV_Tools_Zebra_Cmd_32x32;
                zebraButton.RibbonControlSize = RibbonControlSize.LargeButton;
                zebraButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
                // end

                // Add controls.

                ribbonGroup.Controls.Add(sliceGraphicsButton);

                // The projection items are added only here, in the order orthographic,
                // perspective, perspective ortho faces, just before the split button itself joins
                // the group.
                viewOrthographicSplitButton.Items.Add(viewOrthographicButton);
                viewOrthographicSplitButton.Items.Add(viewPerspectiveButton);
                viewOrthographicSplitButton.Items.Add(perspectiveOrthoFacesControlButton);
                // Top-level controls go into the group in this sequence: slice graphics,
                // projection split button, display split button, background, effects list and
                // zebra.
                ribbonGroup.Controls.Add(viewOrthographicSplitButton);

                ribbonGroup.Controls.Add(renderingShadedWithEdgesSplitButton);

                ribbonGroup.Controls.Add(backgroundButton);

                ribbonGroup.Controls.Add(effectsCMBListButton);

                // start add zebra
                ribbonGroup.Controls.Add(zebraButton);
                // end

                return ribbonGroup;
            }

        #endregion

        #region CreateControlGroup

            /// <summary>
            /// Builds the nav-tools group, which holds a single check-list button with nine
            /// text-only items, each bound to its own command. The parameters are named controlDefs
            /// and app here but play the same roles as in the other builders.
            /// </summary>
            internal static RibbonPageGroup CreateControlGroup(ControlDefinitions controlDefs, Application app)
            {
                // "Nav Tools" group.
                RibbonPageGroup ribbonGroup;
                ribbonGroup = controlDefs.CreateRibbonPageGroup("Catalyst-Group-Model-ANT-Cube");
                ribbonGroup.Text = ResourcesView.RibbonGroupNavTools;

                // user interface CMB.
                string commandName = Names.Commands.CommandACViewCube;
                // Created under CommandACViewCube so that the first item, the view cube entry,
                // shares its name. The button's own handler is the CommandEmptyForModel command,
                // the same arrangement as the effects list.
                RibbonControlCheckListButton userInterfaceCMBListButton =
                (RibbonControlCheckListButton)(
                    controlDefs.CreateRibbonControlSplitButton(
                        commandName, RibbonListButtonStyle.CheckListOnly));
                userInterfaceCMBListButton.IsSynchronizedWithCurrentItem = false;
                userInterfaceCMBListButton.IsSplit = false;
                userInterfaceCMBListButton.Icon = FreewayResource.UserInterface32;
                userInterfaceCMBListButton.RibbonControlSize = RibbonControlSize.LargeButton;
                userInterfaceCMBListButton.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
                userInterfaceCMBListButton.Text = ResourcesView.RibbonControlUserInterface;
                userInterfaceCMBListButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[Names.Commands.CommandEmptyForModel];

                // ToolTip for the userInterfaceCMBListButton
                userInterfaceCMBListButton.ToolTips.Clear();
                // Existing tooltips are cleared so the button ends with one tooltip, built from
                // its own caption resource.
                userInterfaceCMBListButton.ToolTips.Add(ToolTips.Create(ResourcesView.RibbonControlUserInterface));

                // view cube CMB.
                RibbonControlButton viewCubeCMBButton = controlDefs.CreateRibbonControlButton(commandName);
                // Eight of the nine items start checked. Only the alternate zoom direction item
                // starts unchecked.
                viewCubeCMBButton.IsChecked = true;
                viewCubeCMBButton.Text = ResourcesView.RibbonControlToggleViewCube;
                viewCubeCMBButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[commandName];
                viewCubeCMBButton.ShowImage = false;
                viewCubeCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                userInterfaceCMBListButton.Items.Add(viewCubeCMBButton);

                // navigation bar CMB.
                commandName = Names.Commands.CommandACNavigationBar;
                RibbonControlButton navBarCMBButton = controlDefs.CreateRibbonControlButton(commandName);
                navBarCMBButton.IsChecked = true;
                navBarCMBButton.Text = ResourcesView.RibbonControlToggleNavBar;
                navBarCMBButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[commandName];
                navBarCMBButton.ShowImage = false;
                navBarCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                userInterfaceCMBListButton.Items.Add(navBarCMBButton);

                // show motion CMB.
                commandName = Names.Commands.CommandACShowMotion;
                RibbonControlButton showMotionCMBButton = controlDefs.CreateRibbonControlButton(commandName);
                showMotionCMBButton.IsChecked = true;
                showMotionCMBButton.Text = ResourcesView.RibbonControlToggleShowMotion;
                showMotionCMBButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[commandName];
                showMotionCMBButton.ShowImage = false;
                showMotionCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                userInterfaceCMBListButton.Items.Add(showMotionCMBButton);

                // browser CMB.
                commandName = FreewayNames.Commands.ViewBrowserCommand;
                // The first three items use names from Names, and this item and the rest use
                // FreewayNames. Each lookup must use the alias that defines its constant.
                RibbonControlButton browserCMBButton = controlDefs.CreateRibbonControlButton(commandName);
                browserCMBButton.IsChecked = true;
                browserCMBButton.Text = ResourcesView.RibbonControlToggleBrowser;
                browserCMBButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[commandName];
                browserCMBButton.ShowImage = false;
                browserCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                userInterfaceCMBListButton.Items.Add(browserCMBButton);

                // grid CMB.
                commandName = FreewayNames.Commands.ToggleSketchGridCommand;
                RibbonControlButton gridCMBButton = controlDefs.CreateRibbonControlButton(commandName);
                gridCMBButton.IsChecked = true;
                gridCMBButton.Text = ResourcesView.RibbonControlModifyGrid;
                gridCMBButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[commandName];
                gridCMBButton.ShowImage = false;
                gridCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                userInterfaceCMBListButton.Items.Add(gridCMBButton);

                // snap bar CMB.
                commandName = FreewayNames.Commands.ViewSnapBarCommand;
                RibbonControlButton snapBarCMBButton = controlDefs.CreateRibbonControlButton(commandName);
                snapBarCMBButton.IsChecked = true;
                snapBarCMBButton.Text = ResourcesView.RibbonControlToggleSnapBar;
                snapBarCMBButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[commandName];
                snapBarCMBButton.ShowImage = false;
                snapBarCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                userInterfaceCMBListButton.Items.Add(snapBarCMBButton);

                // vault CMB.
                commandName = FreewayNames.Commands.EnableVaultCommand;
                RibbonControlButton vaultCMBButton = controlDefs.CreateRibbonControlButton(commandName);
                vaultCMBButton.IsChecked = true;
                vaultCMBButton.Text = ResourcesView.RibbonControlToggleVault;
                vaultCMBButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[commandName];
                vaultCMBButton.ShowImage = false;
                vaultCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                userInterfaceCMBListButton.Items.Add(vaultCMBButton);

                // transparency CMB.
                commandName = FreewayNames.Commands.ToggleTransparencyCommand;
                RibbonControlButton transparencyCMBButton = controlDefs.CreateRibbonControlButton(commandName);
                transparencyCMBButton.IsChecked = true;
                transparencyCMBButton.Text = ResourcesView.RibbonControlToggleTransparency;
                transparencyCMBButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[commandName];
                transparencyCMBButton.ShowImage = false;
                transparencyCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                userInterfaceCMBListButton.Items.Add(transparencyCMBButton);

                // alternate zoom direction CMB.
                commandName = FreewayNames.Commands.AlternateZoomDirectionCommand;
                RibbonControlButton alternateZoomDirectionCMBButton = controlDefs.CreateRibbonControlButton(commandName);
                // Alternate zoom direction is the only item in this list created with IsChecked
                // false.
                alternateZoomDirectionCMBButton.IsChecked = false;
                alternateZoomDirectionCMBButton.Text = ResourcesView.RibbonControlAlternateZoom;
                alternateZoomDirectionCMBButton.Handler = (IRibbonControlButtonHandler)app.CommandManager.Commands[commandName];
                alternateZoomDirectionCMBButton.ShowImage = false;
                alternateZoomDirectionCMBButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
                // Nine items are now in the list, in the order of the blocks above, from view cube
                // to alternate zoom direction.
                userInterfaceCMBListButton.Items.Add(alternateZoomDirectionCMBButton);

                // Create controls.

                ribbonGroup.Controls.Add(userInterfaceCMBListButton);

                // The returned group contains only the check-list button. All nine toggles live
                // inside its item list.
                return ribbonGroup;
            }

        #endregion

        #region CreateMaterialGroup

            /// <summary>
            /// Builds the physical-properties group, holding one material button that shows its
            /// text, its Icon and its Image together.
            /// </summary>
            internal static RibbonPageGroup CreateMaterialGroup(ControlDefinitions controlDefinitions,
                                                              Application application)
            {
                // Physical Properties group.
                RibbonPageGroup ribbonGroup;
                // The group identifier comes from the Names.RibbonGroups constant, unlike the
                // literal identifiers of the other three groups.
                ribbonGroup = controlDefinitions.CreateRibbonPageGroup(Names.RibbonGroups.MaterialsForModel);
                ribbonGroup.Text = ResourcesView.RibbonPagePhysicalProperties;

                // "Material & Appearance" button.
                string commandName = FreewayNames.Commands.MaterialCommand;
                RibbonControlButton realTimeMaterialButton = controlDefinitions.CreateRibbonControlButton(commandName);
                // The caption is read from Properties.Home3D rather than ResourcesView, so it is
                // edited in a different resource set from the other captions on this page.
                realTimeMaterialButton.Text = Properties.Home3D.RibbonControlAppearance;
                realTimeMaterialButton.Icon = FreewayResource.IconMaterial_32x32;
                realTimeMaterialButton.Image = FreewayResource.Material_16x16;
                // Both ShowText and ShowImage are set explicitly, so the button displays its
                // caption alongside the image assigned above.
                realTimeMaterialButton.ShowText = true;
                realTimeMaterialButton.ShowImage = true;
                realTimeMaterialButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];

                // Create controls.

                ribbonGroup.Controls.Add(realTimeMaterialButton);

                return ribbonGroup;
            }

        #endregion

        #region Control Methods

            /// <summary>
            /// Entry point for the model-view page. The ControlContext supplies the one
            /// ControlDefinitions factory that all four builders share, and the application
            /// supplies every command handler. All four builders run before any group is attached,
            /// and then the groups are added in navigation, appearance, nav tools, material order.
            /// </summary>
            internal static RibbonPage Create(ControlContext context, Application application)
            {

                ControlDefinitions controlDefinitions = context.ControlDefinitions;

                // Catalyst-Page-Model-View tab.
                RibbonPage ribbonPage;
                // The page identifier is a literal, separate from the visible tab caption assigned
                // from ResourcesView on the next line.
                ribbonPage = controlDefinitions.CreateRibbonPage("Catalyst-Page-Model-View");
                ribbonPage.Text = ResourcesView.RibbonPageView;
                // Order is given a fixed literal. Nothing else in this class reads or adjusts it.
                ribbonPage.Order = 262144;

                // "Navigation" group.
                RibbonPageGroup ribbonGroup = CreateViewGroup(controlDefinitions, application);
                // Each builder only creates and returns its group and never attaches it to the
                // page. The four Add calls below are what place the groups on the page.
                RibbonPageGroup ribbonAppearanceGroup = CreateAppearanceGroup(controlDefinitions, application);
                RibbonPageGroup ribbonControlGroup = CreateControlGroup(controlDefinitions, application);
                RibbonPageGroup ribbonMaterialGroup = CreateMaterialGroup(controlDefinitions, application);

                // The Add calls set the order of ribbonPage.Groups: navigation first, then
                // appearance, nav tools and material.
                ribbonPage.Groups.Add(ribbonGroup);
                ribbonPage.Groups.Add(ribbonAppearanceGroup);
                ribbonPage.Groups.Add(ribbonControlGroup);
                ribbonPage.Groups.Add(ribbonMaterialGroup);

                // The returned page already holds all four groups and their controls. This method
                // does no further registration with it.
                return ribbonPage;
            }

        #endregion

    }
}

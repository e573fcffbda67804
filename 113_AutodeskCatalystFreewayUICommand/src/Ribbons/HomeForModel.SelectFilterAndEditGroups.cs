/*
 * Builds two groups for the Model tab of the ribbon. The first is a selection group whose split
 * button carries a drop-down list of checkable type filters; the second is an edit group with cut,
 * copy and paste. Both static methods take the ControlDefinitions factory, which creates each
 * group, button and row break, and the Application, whose CommandManager supplies the command
 * objects set as button handlers. In the select group, each filter entry is bound to its own list
 * of model types through the command stored under SelectionFilterEmptyCommand, which returns that
 * entry's handler keyed by the button's UniqueIdentifier. The two methods share no state in this
 * file, and each returns its finished group.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Autodesk.Catalyst.Freeway.UI.Commands.Properties;
using CoreNames = Autodesk.Catalyst.Components.Interfaces.Names;
using FreewayNames = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
    /// <summary>
    /// Contains all the static methods used to build/modify the Model tab on the Freeway ribbon.
    /// </summary>
    internal partial class HomeForModel
    {
        /// <summary>
        /// Creates the command select and filter commands.
        /// </summary>
        internal static RibbonPageGroup CreateSelectFilterGroup(ControlDefinitions controlDefinitions, Application application)
        {
            // create the select panel
            var panelSelect = controlDefinitions.CreateRibbonPageGroup("Catalyst-Group-Model-Select");
            // RibbonResizeStyles is used as a flag set here. The bitwise OR stores NoFlow and
            // NoShowLabel in one value, so the group keeps both resize settings at once.
            panelSelect.ResizeStyle = RibbonResizeStyles.NoFlow | RibbonResizeStyles.NoShowLabel;
            panelSelect.Text = Home3D.Selection;
            // Order 10 sets this group's position relative to the edit group, which
            // CreateEditGroup gives Order 11.
            panelSelect.Order = 10;

            // create the select control
            var selectCommand = CoreNames.Commands.CommandSelect;

            var selectButton = controlDefinitions.CreateRibbonControlButton(selectCommand);
            selectButton.Text = ResourcesSystem.RibbonControlSelect;
            selectButton.Icon = Freeway.Properties.FreewayResource.IconSelect;
            // The explicit cast throws InvalidCastException if the object the command manager
            // holds under CommandSelect does not implement IRibbonControlButtonHandler. The same
            // cast pattern is used for every handler in both methods.
            selectButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[selectCommand];

            // create the split button control for all selection filters
            var ribbonControlCheckListButton = (RibbonControlSplitButton)controlDefinitions.CreateRibbonControlSplitButton(selectCommand, RibbonListButtonStyle.DropDownButtonText) as RibbonControlCheckListButton;
            // The split button is created under the same CommandSelect name as selectButton and
            // then read as a RibbonControlCheckListButton. Because that conversion uses 'as', a
            // control of another type would leave the variable null, and this first property set
            // would throw NullReferenceException.
            ribbonControlCheckListButton.IsSynchronizedWithCurrentItem = false;
            // With IsSplit set, the button has its own click action plus a drop-down part. The
            // drop-down is filled with the filter entries added below.
            ribbonControlCheckListButton.IsSplit = true;
            ribbonControlCheckListButton.Icon = Freeway.Properties.FreewayResource.IconSelect;
            ribbonControlCheckListButton.RibbonControlSize = RibbonControlSize.RibbonControlSizeLarge;
            ribbonControlCheckListButton.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
            ribbonControlCheckListButton.ShowText = true;
            ribbonControlCheckListButton.Text = ResourcesSystem.RibbonControlSelect;
            // Reads the same CommandSelect entry as selectButton's handler, so both controls use
            // whatever object the command manager holds under that name.
            ribbonControlCheckListButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[selectCommand];

            //create the empty selection filter command for adding the object selection filter
            CommandEmptyForSelectionFilter selectionFilterEmpty = application.CommandManager.Commands[FreewayNames.Commands.SelectionFilterEmptyCommand] as CommandEmptyForSelectionFilter;

            // component selection filter
            RibbonControlButton componentFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_ComponentSelectionFilter);
            // Every filter entry in this method starts checked, so all eleven filters begin
            // enabled. Each entry is text-only because ShowImage is false, and each is laid out
            // horizontally inside the drop-down list.
            componentFilterButton.IsChecked = true;
            componentFilterButton.Text = Home3D.RibbonControlSelFilterComponents;
            componentFilterButton.ShowImage = false;
            componentFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure components selection filter
            List<System.Type> componentFilterList = new List<System.Type>();
            // Both the Freeway-prefixed types and the base component types go into one list, so
            // definitions and instances of either kind fall under this single checkbox.
            componentFilterList.Add(typeof(FreewayComponent));
            componentFilterList.Add(typeof(ComponentDefinition));
            componentFilterList.Add(typeof(FreewayComponentInstance));
            componentFilterList.Add(typeof(ComponentInstance));
            // selectionFilterEmpty is read with 'as' from the command manager and serves all
            // eleven entries. If that lookup yields another type, the variable is null and this
            // first call throws. AddSelectionFilterProxy receives the button's UniqueIdentifier
            // and its type list and returns the entry's handler, so each checkbox is tied to its
            // own list through that identifier.
            componentFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(componentFilterButton.UniqueIdentifier, componentFilterList);

            // add component selection filter
            ribbonControlCheckListButton.Items.Add(componentFilterButton);

            // body selection filter
            RibbonControlButton bodyFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_BodySelectionFilter);
            // The body entry follows the same setup as the component entry. Only the resource id,
            // label text and type list change, and this pattern repeats for every remaining filter
            // down to sketch points.
            bodyFilterButton.IsChecked = true;
            bodyFilterButton.Text = Home3D.RibbonControlSelFilterBody;
            bodyFilterButton.ShowImage = false;
            bodyFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure body selection filter
            List<System.Type> bodyFilterList = new List<System.Type>();
            // FreewayBody and Body are both listed, so either type is governed by this one
            // checkbox.
            bodyFilterList.Add(typeof(FreewayBody));
            bodyFilterList.Add(typeof(Body));
            // Each entry gets its own proxy from the same selectionFilterEmpty instance, keyed by
            // this button's identifier rather than the component button's.
            bodyFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(bodyFilterButton.UniqueIdentifier, bodyFilterList);

            // add body selection filter
            ribbonControlCheckListButton.Items.Add(bodyFilterButton);

            // vertex selection filter
            RibbonControlButton vertexFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_VertexSelectionFilter);
            vertexFilterButton.IsChecked = true;
            vertexFilterButton.Text = Home3D.RibbonControlSelFilterVertex;
            vertexFilterButton.ShowImage = false;
            vertexFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure vertex selection filter
            List<System.Type> vertexFilterList = new List<System.Type>();
            // Only FreewayVertex is listed. Unlike the body and face entries, this one has no
            // second, base type.
            vertexFilterList.Add(typeof(FreewayVertex));
            vertexFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(vertexFilterButton.UniqueIdentifier, vertexFilterList);

            // add vertex selection filter
            ribbonControlCheckListButton.Items.Add(vertexFilterButton);

            // work geometry group selection filter
            RibbonControlButton workGeomFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_WorkGeomSelectionFilter);
            workGeomFilterButton.IsChecked = true;
            workGeomFilterButton.Text = Home3D.RibbonControlSelFilterWorkGeom;
            workGeomFilterButton.ShowImage = false;
            workGeomFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure work geometry selection filter
            List<System.Type> workGeomFilterList = new List<System.Type>();
            // WorkGeometry is the first of four types registered under this one checkbox.
            workGeomFilterList.Add(typeof(WorkGeometry));
            //work plane, work axis and work point are not derived from workgeometry
            workGeomFilterList.Add(typeof(WorkAxis));
            workGeomFilterList.Add(typeof(WorkPlane));
            workGeomFilterList.Add(typeof(WorkPoint));
            // All four work types share one proxy, so one checkbox governs work geometry, axes,
            // planes and points together.
            workGeomFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(workGeomFilterButton.UniqueIdentifier, workGeomFilterList);

            // add work geometry selection filter
            ribbonControlCheckListButton.Items.Add(workGeomFilterButton);

            // annotation group selection filter
            RibbonControlButton annotGroupFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_AnnotationSelectionFilter);
            annotGroupFilterButton.IsChecked = true;
            annotGroupFilterButton.Text = Home3D.RibbonControlSelFilterAnnotations;
            annotGroupFilterButton.ShowImage = false;
            annotGroupFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure annotation group selection filter
            List<System.Type> annotFilterList = new List<System.Type>();
            // The annotation entry filters on Dimension alone.
            annotFilterList.Add(typeof(Dimension));
            annotGroupFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(annotGroupFilterButton.UniqueIdentifier, annotFilterList);

            // add annotation group selection filter
            ribbonControlCheckListButton.Items.Add(annotGroupFilterButton);

            // annotation plane group selection filter
            RibbonControlButton annotPlaneFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_AnnotPlaneSelectionFilter);
            annotPlaneFilterButton.IsChecked = true;
            annotPlaneFilterButton.Text = Home3D.RibbonControlSelFilterAnnotPlane;
            annotPlaneFilterButton.ShowImage = false;
            annotPlaneFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure annotation plane group selection filter
             List<System.Type> AnnotPlaneFilterList = new List<System.Type>();
            //add the derived types to the list
            AnnotPlaneFilterList.Add(typeof(FreewayAnnotationPlane));
            // As with components, bodies and faces, the Freeway type and its base counterpart
            // share one list.
            AnnotPlaneFilterList.Add(typeof(AnnotationPlane));
            annotPlaneFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(annotPlaneFilterButton.UniqueIdentifier, AnnotPlaneFilterList);

            // add annotation plane group selection filter
            ribbonControlCheckListButton.Items.Add(annotPlaneFilterButton);

            // face selection filter
            RibbonControlButton faceFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_FaceSelectionFilter);
            faceFilterButton.IsChecked = true;
            faceFilterButton.Text = Home3D.RibbonControlSelFilterFaces;
            faceFilterButton.ShowImage = false;
            faceFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure face selection filter
            List<System.Type> faceFilterList = new List<System.Type>();
            // FreewayFace and Face are both registered, so either face type is governed by this
            // entry.
            faceFilterList.Add(typeof(FreewayFace));
            faceFilterList.Add(typeof(Face));
            faceFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(faceFilterButton.UniqueIdentifier, faceFilterList);

            // add face selection filter
            ribbonControlCheckListButton.Items.Add(faceFilterButton);

            // edge selection filter
            RibbonControlButton edgeFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_EdgeSelectionFilter);
            edgeFilterButton.IsChecked = true;
            edgeFilterButton.Text = Home3D.RibbonControlSelFilterEdges;
            edgeFilterButton.ShowImage = false;
            edgeFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure edge selection filter
            List<System.Type> edgeFilterList = new List<System.Type>();
            // Edge is the only type here. No Freeway-prefixed counterpart is added to this list.
            edgeFilterList.Add(typeof(Edge));
            edgeFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(edgeFilterButton.UniqueIdentifier, edgeFilterList);

            // add edge selection filter
            ribbonControlCheckListButton.Items.Add(edgeFilterButton);

            // Sketch profile selection filter
            RibbonControlButton sketchProfileFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_SketchProfileSelectionFilter);
            sketchProfileFilterButton.IsChecked = true;
            sketchProfileFilterButton.Text = Home3D.RibbonControlSelFilterSketchProfile;
            sketchProfileFilterButton.ShowImage = false;
            sketchProfileFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure sketch profile selection
            List<System.Type> sketchProfileFilterList = new List<System.Type>();
            sketchProfileFilterList.Add(typeof(Face));
            // Like the other entries, this one gets its own proxy keyed by its own
            // UniqueIdentifier, even where its types also appear in another entry's list.
            sketchProfileFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(sketchProfileFilterButton.UniqueIdentifier, sketchProfileFilterList);

            // add sketch profile selection filter
            ribbonControlCheckListButton.Items.Add(sketchProfileFilterButton);

            // Sketch curve selection filter
            RibbonControlButton sketchCurveFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_SketchCurveSelectionFilter);
            sketchCurveFilterButton.IsChecked = true;
            sketchCurveFilterButton.Text = Home3D.RibbonControlSelFilterSketchCurve;
            sketchCurveFilterButton.ShowImage = false;
            sketchCurveFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure sketch curve selection
            List<System.Type> sketchCurveFilterList = new List<System.Type>();
            // Sketch curves are filtered by the single SketchCurve type.
            sketchCurveFilterList.Add(typeof(SketchCurve));
            sketchCurveFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(sketchCurveFilterButton.UniqueIdentifier, sketchCurveFilterList);

            // add sketch curve selection filter
            ribbonControlCheckListButton.Items.Add(sketchCurveFilterButton);

            // Sketch point selection filter
            RibbonControlButton sketchPointFilterButton = controlDefinitions.CreateRibbonControlButton(FreewayResource.IDS_SketchPointSelectionFilter);
            sketchPointFilterButton.IsChecked = true;
            sketchPointFilterButton.Text = Home3D.RibbonControlSelFilterSketchPoint;
            sketchPointFilterButton.ShowImage = false;
            sketchPointFilterButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;

            // configure sketch point selection
            List<System.Type> sketchPointFilterList = new List<System.Type>();
            // Sketch points are filtered by the single SketchPoint type.
            sketchPointFilterList.Add(typeof(SketchPoint));
            sketchPointFilterButton.Handler = (IRibbonControlButtonHandler)selectionFilterEmpty.AddSelectionFilterProxy(sketchPointFilterButton.UniqueIdentifier, sketchPointFilterList);

            // add sketch Point selection filter
            ribbonControlCheckListButton.Items.Add(sketchPointFilterButton);

            // add the selection filter control to the select panel
            panelSelect.Controls.Add(ribbonControlCheckListButton);

            // panelSelect now holds the split button, whose eleven filter entries sit in its Items
            // in the order they were added.
            return panelSelect;
        }

        /// <summary>
        /// Creates the edit controls.
        /// </summary>
        internal static RibbonPageGroup CreateEditGroup(ControlDefinitions controlDefinitions, Application application)
        {
            // create the edit group
            var panelEdit = controlDefinitions.CreateRibbonPageGroup("Catalyst-Group-Model-Edit");
            // The edit group's label comes from the Home3D resources, the same source as the
            // select group's label and most filter texts.
            panelEdit.Text = Home3D.RibbonGroupEdit;
            // Order 11 places this group relative to the select group, which has Order 10.
            panelEdit.Order = 11;

            // create the cut control
            var cutCommand = CoreNames.Commands.CommandCut;

            // Cut, copy and paste are each set up the same way: a regular-size button with
            // horizontal layout, an icon and a text label. This contrasts with the image-free
            // filter entries.
            var cutButton = controlDefinitions.CreateRibbonControlButton(cutCommand);
            cutButton.Text = Home3D.RibbonControlCut;
            cutButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
            cutButton.Icon = Freeway.Properties.FreewayResource.IconCut;
            cutButton.RibbonControlSize = RibbonControlSize.RibbonControlSizeRegular;
            // Cut and copy take their handlers from core command names in CoreNames.Commands.
            cutButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[cutCommand];

            // create the copy control
            var copyCommand = CoreNames.Commands.CommandCopy;

            // Copy mirrors the cut button, differing only in command name, label text and icon.
            var copyButton = controlDefinitions.CreateRibbonControlButton(copyCommand);
            copyButton.Text = Home3D.RibbonControlCopy;
            copyButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
            copyButton.Icon = Freeway.Properties.FreewayResource.IconCopy;
            copyButton.RibbonControlSize = RibbonControlSize.RibbonControlSizeRegular;
            copyButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[copyCommand];

            // create the paste controls
            var pasteCommand = FreewayNames.Commands.PasteObjectsCommand;

            // Paste is keyed by FreewayNames.Commands.PasteObjectsCommand rather than a CoreNames
            // command like cut and copy. The handler lookup below therefore depends on that
            // Freeway command being present in the command manager.
            var pasteButton = controlDefinitions.CreateRibbonControlButton(pasteCommand);

            pasteButton.Text = Home3D.RibbonControlPaste;
            pasteButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
            pasteButton.Icon = Freeway.Properties.FreewayResource.IconPaste;
            pasteButton.RibbonControlSize = RibbonControlSize.RibbonControlSizeRegular;

            // As with the other buttons, the explicit cast throws InvalidCastException if the
            // paste command object does not implement IRibbonControlButtonHandler.
            pasteButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[pasteCommand];

            // create a sub group and add the controls
            var controlGroup = controlDefinitions.CreateRibbonPageSubGroup(System.Guid.NewGuid().ToString());
            // The subgroup name comes from Guid.NewGuid, so it differs on every call and will not
            // match the fixed group names used in this file. The buttons are added in the order
            // cut, copy, paste.
            controlGroup.Controls.Add(cutButton);
            // A row-break control is placed between each pair of buttons, so cut, copy and paste
            // sit on separate rows inside the subgroup.
            controlGroup.Controls.Add(controlDefinitions.CreateRibbonControlRowBreak());
            controlGroup.Controls.Add(copyButton);
            controlGroup.Controls.Add(controlDefinitions.CreateRibbonControlRowBreak());
            controlGroup.Controls.Add(pasteButton);

            // Only the subgroup is added to panelEdit, so the three buttons reach the edit group
            // through it rather than directly.
            panelEdit.Controls.Add(controlGroup);

            // The returned group carries the subgroup with the three buttons and their handlers
            // already set.
            return panelEdit;
        }
    }
}

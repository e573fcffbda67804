/*
 * Builds two ribbon page groups for a model view: an annotate group, and a group captioned with
 * the Manage resource that holds interference detection, measuring, feature finding and tag
 * commands. Each static method asks the shared ControlDefinitions factory for a group, buttons, a
 * split button, sub-groups and breaks, then sets their text, icons, size and orientation. It wires
 * each button to a command by looking up a key in application.CommandManager.Commands and casting
 * the result to IRibbonControlButtonHandler. Placement follows the order in which controls are
 * added to a group's or sub-group's Controls: a large button, then a sub-group of small buttons,
 * then a group break, then the rest.
 */
namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
    using System;
    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.Properties;
    using Components = Autodesk.Catalyst.Components;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

    /// <summary>
    /// Defines the HomeForModel.
    /// </summary>
    internal partial class HomeForModel
    {
        #region Internal Methods

        /// <summary>
        /// Create Annotate Group
        /// </summary>
        /// <param name="controlDefinitions"></param>
        /// <param name="application"></param>
        /// <returns></returns>
        internal static RibbonPageGroup CreateAnnotateGroup(ControlDefinitions controlDefinitions, Application application)
        {
            // Create a ribbon page group
            var ribbonPageGroup = controlDefinitions.CreateRibbonPageGroup("Catalyst-Group-Model-Annotate");
            // CollapseItemPriority define the order in collapsing
            ribbonPageGroup.CollapseItemPriority = 70;
            // Localized the text
            ribbonPageGroup.Text = Properties.ResourcesSystem.RibbonGroupAnnotate;

            // Set the order
            ribbonPageGroup.Order = 7;

            // The same key names the created button and selects its command from
            // CommandManager.Commands below, which keeps control and command matched. A command
            // that does not implement IRibbonControlButtonHandler makes the cast throw
            // InvalidCastException.
            var key = Names.Commands.AssembleComponentCommand;
            var ribbonControlButton = controlDefinitions.CreateRibbonControlButton(key);
            ribbonControlButton.Text = Properties.Home3D.RibbonControlAssemble;
            // Icon takes the 32-pixel resource while Image gets the 16-pixel one converted to a
            // bitmap with ToBitmap, matching the Large size set next.
            ribbonControlButton.Icon = FreewayResource.Design_AssembleComponent32;
            ribbonControlButton.Image = FreewayResource.Design_AssembleComponent16.ToBitmap();
            ribbonControlButton.RibbonControlSize = Components.Controls.Objects.RibbonControlSize.Large;
            ribbonControlButton.ShowImage = true;
            ribbonControlButton.ShowText = true;
            // Set the handler
            ribbonControlButton.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key];

            // Both Icon and Image come from the 16-pixel constraint resource, which suits its
            // Small, horizontal layout as the second entry of the sub-group built below.
            var key2 = Names.Commands.ConstraintCommand;
            var ribbonControlButton2 = controlDefinitions.CreateRibbonControlButton(key2);
            ribbonControlButton2.Text = Properties.Home3D.RibbonControlBodyConstraint;
            ribbonControlButton2.Icon = FreewayResource.Design_Constrain16;            
            ribbonControlButton2.Image = FreewayResource.Design_Constrain16.ToBitmap();
            ribbonControlButton2.RibbonControlSize = Components.Controls.Objects.RibbonControlSize.Small;
            // Set the layout 
            ribbonControlButton2.Orientation = Components.Controls.Objects.RibbonControlButton.LayOutOrientation.Horizontal;
            ribbonControlButton2.ShowImage = true;
            ribbonControlButton2.ShowText = true;            
            // Set the handler
            ribbonControlButton2.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key2];

            // The dimension button becomes the first entry of the sub-group. Unlike the two
            // buttons above, it sets no ShowImage or ShowText, and its Image is assigned after its
            // handler.
            var key3 = Names.Commands.DimensionCommand;
            var ribbonControlButton3 = controlDefinitions.CreateRibbonControlButton(key3);
            ribbonControlButton3.Text = Properties.Home3D.RibbonControlDimension;            
            //// Set the layout 
            ribbonControlButton3.Orientation = Components.Controls.Objects.RibbonControlButton.LayOutOrientation.Horizontal;
            // Set the icon
            ribbonControlButton3.Icon = FreewayResource.Annotate_Dimension16;
            ribbonControlButton3.RibbonControlSize = Components.Controls.Objects.RibbonControlSize.Small;
            // Set the handler
            ribbonControlButton3.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key3];
            ribbonControlButton3.Image = FreewayResource.Annotate_Dimension16.ToBitmap();

            // Dimension Style Command
            var key4 = Names.Commands.DimensionStyleCommand;
            // The as-cast yields null if the factory returns any other type, and the next
            // assignment would then throw NullReferenceException. The factory must therefore
            // return a RibbonControlSplitButton for the List style.
            var ribbonControlSplitButton = controlDefinitions.CreateRibbonControlSplitButton(key4, Components.Controls.Objects.RibbonListButtonStyle.List) as Components.Controls.Objects.RibbonControlSplitButton;
            ribbonControlSplitButton.Text = Properties.Home3D.IDS_Command_DimensionStyle;
            ribbonControlSplitButton.Icon = FreewayResource.IconDimStyle;
            ribbonControlSplitButton.RibbonControlSize = Components.Controls.Objects.RibbonControlSize.Small;
            // The split button itself gets no handler here; only the list items added to its Items
            // below are wired to a command.
            ribbonControlSplitButton.IsSynchronizedWithCurrentItem = true;
            ribbonControlSplitButton.IsSplit = true;
            // Set the layout
            ribbonControlSplitButton.Orientation = Components.Controls.Objects.RibbonControlButton.LayOutOrientation.Vertical;
            // Set the list style
            ribbonControlSplitButton.ListStyle = Components.Controls.Objects.RibbonSplitButtonListStyle.ListImage;
            // Set the size
            ribbonControlSplitButton.Size = Components.Controls.Objects.RibbonControlButton.ImageSize.Small;

            // List items
            var key5 = Names.Commands.DimensionStyleCommand;
            // Each list item is a separate button created with the DimensionStyleCommand key. key4
            // and key5 hold that same value, so the handler looked up with key4 is the same
            // command that key5 would give.
            var ribbonControlButton5 = controlDefinitions.CreateRibbonControlButton(key5);
            ribbonControlButton5.Text = Properties.Home3D.IDS_DimensionStyle_ANSI;
            //// Set the layout 
            ribbonControlButton5.Orientation = Components.Controls.Objects.RibbonControlButton.LayOutOrientation.Horizontal;
            // Set the icon
            ribbonControlButton5.Icon = FreewayResource.IconDimStyle;
            ribbonControlButton5.Size = Components.Controls.Objects.RibbonControlButton.ImageSize.Small;
            // Set the handler
            ribbonControlButton5.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key4];
            // Items go into the split button's Items rather than any Controls collection, so ANSI
            // is listed first and ISO second.
            ribbonControlSplitButton.Items.Add(ribbonControlButton5);

            // ISO
            var key6 = Names.Commands.DimensionStyleCommand;
            // The ISO item repeats the ANSI setup, with only its text differing. Both entries
            // therefore route to one command handler, and no code here passes which standard was
            // picked.
            var ribbonControlButton6 = controlDefinitions.CreateRibbonControlButton(key6);
            ribbonControlButton6.Text = Properties.Home3D.IDS_DimensionStyle_ISO;
            //// Set the layout 
            ribbonControlButton6.Orientation = Components.Controls.Objects.RibbonControlButton.LayOutOrientation.Horizontal;
            // Set the icon
            ribbonControlButton6.Icon = FreewayResource.IconDimStyle;
            ribbonControlButton6.Size = Components.Controls.Objects.RibbonControlButton.ImageSize.Small;
            // Set the handler
            ribbonControlButton6.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key6];

            ribbonControlSplitButton.Items.Add(ribbonControlButton6);

            // New Named View Command
            var key7 = Names.Commands.NamedViewCommand;
            // The named view button is the last control in the group. It follows the split button
            // after a row break.
            var ribbonControlButton7 = controlDefinitions.CreateRibbonControlButton(key7);
            ribbonControlButton7.Text = Properties.Home3D.IDS_New_Named_View;
            //// Set the layout 
            ribbonControlButton7.Orientation = Components.Controls.Objects.RibbonControlButton.LayOutOrientation.Horizontal;
            // Set the icon
            ribbonControlButton7.Icon = FreewayResource.IconNamedView16;
            ribbonControlButton7.RibbonControlSize = Components.Controls.Objects.RibbonControlSize.Small;
            // Set the handler
            ribbonControlButton7.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key7];

            // Edit 3D A Value Command
            var key8 = Names.Commands.Edit3DAValueCommand;
            var ribbonControlButton8 = controlDefinitions.CreateRibbonControlButton(key8);
            ribbonControlButton8.Text = Properties.Home3D.IDS_Command_Edit3DAValue;
            ribbonControlButton8.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key8];
            
            // Lock Dimensions Command
            var key9 = Names.Commands.LockDimensionCommand;
            var ribbonControlButton9 = controlDefinitions.CreateRibbonControlButton(key9);
            ribbonControlButton9.Text = Properties.Home3D.IDS_Command_LockDimension;
            ribbonControlButton9.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key9];

            var rowBreakSeparator3 = controlDefinitions.CreateRibbonControlSeparator();
            rowBreakSeparator3.SeparatorStyle = Components.Controls.Objects.RibbonControlSeparatorStyle.BoldLine;

            var rowBreakSeparator4 = controlDefinitions.CreateRibbonControlSeparator();
            rowBreakSeparator4.SeparatorStyle = Components.Controls.Objects.RibbonControlSeparatorStyle.NoSeparator;

            // One row-break instance is created here and added twice below: once inside the
            // sub-group and once in the group itself.
            var rowBreak = controlDefinitions.CreateRibbonControlRowBreak();

            // Controls are added in display order, and the large Assemble button comes first.
            ribbonPageGroup.Controls.Add(ribbonControlButton);

            // Guid.NewGuid gives the sub-group a new id on every call, unlike the fixed group id,
            // so repeated builds never reuse a sub-group id.
            var subGroup = controlDefinitions.CreateRibbonPageSubGroup(Guid.NewGuid().ToString());
            // Dimension is added before the row break and Constraint after it, so Dimension
            // precedes Constraint across the break inside one sub-group.
            subGroup.Controls.Add(ribbonControlButton3);
            subGroup.Controls.Add(rowBreak);
            subGroup.Controls.Add(ribbonControlButton2);
            ribbonPageGroup.Controls.Add(subGroup); 
            // The page-group break separates the first block (the large button and the sub-group)
            // from the split button and named view button added next.
            ribbonPageGroup.Controls.Add(controlDefinitions.CreateRibbonControlPageGroupBreak());

            ribbonPageGroup.Controls.Add(ribbonControlSplitButton);
            ribbonPageGroup.Controls.Add(rowBreak);
            ribbonPageGroup.Controls.Add(ribbonControlButton7);
            

            // The filled group is returned without being attached to any page; the caller decides
            // where it goes.
            return ribbonPageGroup;
        }

        /// <summary>
        /// Create Manager Group
        /// </summary>
        /// <param name="controlDefinitions"></param>
        /// <param name="application"></param>
        /// <returns></returns>
        internal static RibbonPageGroup CreateUserTagGroup(ControlDefinitions controlDefinitions,
        Application application)
        {
            // Create a manager group
            var ribbonPageGroup = controlDefinitions.CreateRibbonPageGroup("Group-UserTag");
            // Localized the text
            ribbonPageGroup.Text = Freeway.UI.Commands.Properties.Home3D.RibbonGroupManage;
            // Set the order
            ribbonPageGroup.Order = 8;

            // IDC Command
            var key1 = Names.Commands.InterferenceDetectionCommand;
            // Interference detection is this group's large leading button. Like the Assemble
            // button, it uses the 32-pixel icon and the 16-pixel bitmap. Unlike the annotate
            // group, this group sets no CollapseItemPriority.
            var ribbonControlButton1 = controlDefinitions.CreateRibbonControlButton(key1);
            ribbonControlButton1.Text = Properties.Home3D.RibbonControlInterferenceDetection;
            ribbonControlButton1.Icon = FreewayResource.IconInterferenceDetection32;
            // Set the layout optional
            ribbonControlButton1.RibbonControlSize = Components.Controls.Objects.RibbonControlSize.Large;
            ribbonControlButton1.ShowImage = true;
            ribbonControlButton1.ShowText = true;
            // Set the handler
            ribbonControlButton1.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key1];
            // Image is set after the handler. Both assignments act on the same button object, so
            // the order between them has no effect on what is set.
            ribbonControlButton1.Image = FreewayResource.IconInterferenceDetection16.ToBitmap();

            // Simple Measure Command
            var key2 = Names.Commands.SimpleMeasureCommand;
            // Simple measure is Small and horizontal, yet its Icon takes the 32-pixel resource
            // while its Image uses the 16-pixel one.
            var ribbonControlButton2 = controlDefinitions.CreateRibbonControlButton(key2);
            ribbonControlButton2.Text = Properties.Home3D.RibbonControlSimpleMeasure;
            ribbonControlButton2.Icon = FreewayResource.Simple_Measure32;
            ribbonControlButton2.RibbonControlSize = Components.Controls.Objects.RibbonControlSize.Small;
            ribbonControlButton2.Orientation = Components.Controls.Objects.RibbonControlButton.LayOutOrientation.Horizontal;
            // Set the handler
            ribbonControlButton2.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key2];
            ribbonControlButton2.Image = FreewayResource.Simple_Measure16.ToBitmap();

            // Add Tags Command
            var key3 = Names.Commands.AddTagsCommand;
            // The Add Tags button is created with its own key and handler. It is added alone after
            // the page-group break, outside any sub-group.
            var ribbonControlButton3 = controlDefinitions.CreateRibbonControlButton(key3);
            ribbonControlButton3.Text = Properties.Home3D.IDS_Command_AddUserTag;            
            //// Set the layout 
            ribbonControlButton3.Orientation = Components.Controls.Objects.RibbonControlButton.LayOutOrientation.Horizontal;
            // Set the icon
            ribbonControlButton3.Icon = FreewayResource.IconAddTags;
            ribbonControlButton3.RibbonControlSize = Components.Controls.Objects.RibbonControlSize.Small;
            // Set the handler
            ribbonControlButton3.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key3];

            // FR Command
            var key4 = Names.Commands.FRCommand;
            // The feature-finding button sets only Icon, from the 16-pixel resource, and leaves
            // Image unset, with ShowImage and ShowText on. It becomes the last entry of the
            // sub-group.
            var ribbonControlButton4 = controlDefinitions.CreateRibbonControlButton(key4);
            ribbonControlButton4.Text = Properties.Home3D.RibbonControlFindFeature;
            ribbonControlButton4.Icon = FreewayResource.IconFeatureRec16;
            ribbonControlButton4.RibbonControlSize = Components.Controls.Objects.RibbonControlSize.Small;
            // Set the layout
            ribbonControlButton4.Orientation = Components.Controls.Objects.RibbonControlButton.LayOutOrientation.Horizontal;
            ribbonControlButton4.ShowImage = true;
            ribbonControlButton4.ShowText = true;
            // Set the handler
            ribbonControlButton4.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[key4];

            // Row Break & Separator
            var rowBreakSeparator3 = controlDefinitions.CreateRibbonControlSeparator();
            rowBreakSeparator3.SeparatorStyle = Components.Controls.Objects.RibbonControlSeparatorStyle.BoldLine;

            var rowBreakSeparator4 = controlDefinitions.CreateRibbonControlSeparator();
            rowBreakSeparator4.SeparatorStyle = Components.Controls.Objects.RibbonControlSeparatorStyle.NoSeparator;

            // This row-break object is added twice in a row to the sub-group, between the measure
            // button and the feature-finding button.
            var rowBreak = controlDefinitions.CreateRibbonControlRowBreak();

            // Add Column to Page Group
            ribbonPageGroup.Controls.Add(ribbonControlButton1);

            // A fresh GUID string again keeps this sub-group's id distinct on each call, while the
            // group id stays the fixed string passed above.
            var subGroup1 = controlDefinitions.CreateRibbonPageSubGroup(Guid.NewGuid().ToString());
            subGroup1.Controls.Add(ribbonControlButton2);
            subGroup1.Controls.Add(rowBreak);
            subGroup1.Controls.Add(rowBreak);
            subGroup1.Controls.Add(ribbonControlButton4);
            ribbonPageGroup.Controls.Add(subGroup1);

            // The group break separates the large button and the measure sub-group from the Add
            // Tags button that follows.
            ribbonPageGroup.Controls.Add(controlDefinitions.CreateRibbonControlPageGroupBreak());
            ribbonPageGroup.Controls.Add(ribbonControlButton3);
            
            // The group is returned with Order 8, one above the annotate group's 7, and the caller
            // places it.
            return ribbonPageGroup;
        }
        #endregion Internal Methods
    }
}

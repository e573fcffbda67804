namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using Autodesk.Catalyst.Components.Display.Renderer;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Components.Core.Utility;

    /// <summary>
    /// Class for an eye icon to display next to Freeway objects in the 
    /// Browser Tree with visibility toggling functionality
    /// </summary>
    public class Eye : BrowserNodeGadget
    {
        /// <summary>
        /// whether to use Freeway commands ToggleVisibilityCommand or AllComponentVisibleCommand
        /// for managing visibility.
        /// </summary>
        private bool mbAllComponentVisibleType;

        #region Construction

        /// <summary>
        /// Create a Show/Hide Visibility Gadget. Should be added to 
        /// BrowserNode via the desired nodes AddGadgets() function.
        /// Top component nodes use the AllComponentVisible command and the
        /// TOPBROWSERNODE_EYE_TOOLTIP, all other nodes the ToggleVisibility command.
        /// </summary>
        /// <param name="bn">BrowserNode to be associated with Eye Gadget</param>
        public Eye(BrowserNode bn) : base(bn)
        {
            // Top component nodes drive visibility for the whole component; every other node
            // toggles only itself.
            if (bn is TopBrowserComponentNode)
            {
                this.Tooltip = Properties.Resources.IDS_TOPBROWSERNODE_EYE_TOOLTIP;
                this.mbAllComponentVisibleType = true;
            }
            else
            {
                this.Tooltip = Properties.Resources.IDS_BROWSERNODE_EYE_TOOLTIP;
                this.mbAllComponentVisibleType = false;
            }

            AttachImages();
        }

        /// <summary>
        /// Create a Show/Hide Visibility Gadget. Should be added to 
        /// BrowserNode via the desired nodes AddGadgets() function.
        /// </summary>
        /// <param name="bn">BrowserNode to be associated with Eye Gadget</param>
        /// <param name="IsAllComponentVisibleType">
        ///  Determines whether the AllComponentVisibleCommand or ToggleVisibilityCommand
        ///  are used to manage visibility.
        /// </param>
        public Eye(BrowserNode bn, bool IsAllComponentVisibleType)
            : base(bn)
        {
            // Same choice as the other constructor, but made explicitly by the caller rather than
            // by node type.
            if (IsAllComponentVisibleType)
            {
                this.Tooltip = Properties.Resources.IDS_TOPBROWSERNODE_EYE_TOOLTIP;
                this.mbAllComponentVisibleType = true;
            }
            else
            {
                this.Tooltip = Properties.Resources.IDS_BROWSERNODE_EYE_TOOLTIP;
                this.mbAllComponentVisibleType = false;
            }

            AttachImages();
        }

        #endregion

        #region Graphics

        /// <summary>
        /// Attach eye and eye off image.
        /// </summary>
        public override void AttachImages()
        {
            // Chosen from the node's current visibility at construction; GetDrawDisplayList
            // refreshes it on every draw so the icon follows changes made elsewhere.
            if (this.BrowserNode.Visible == true)
                this.SetImages(null, Statics.Eye);
            else
                this.SetImages(null, Statics.EyeOff);

            this.Invalidate();
        }

        /// <summary>
        /// Get the appropriate display list for the eye and eye off images.
        /// </summary>
        /// <returns>The Display List</returns>
        public override DisplayList GetDrawDisplayList()
        {
            // Re-evaluated before each draw so the icon stays in step with visibility changed by
            // other commands.
            if (this.BrowserNode.Visible == true)
                this.SetImages(null, Statics.Eye);
            else
                this.SetImages(null, Statics.EyeOff);

            return base.GetDrawDisplayList();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This stops double click behavior from propogating through the 
        /// underlying gadget states in the Browser view.
        /// </summary>
        /// <param name="ctx">EventContext</param>
        public override void OnMouseLeftDoubleClick(MouseEventContext ctx)
        {
            // Swallowing the double click keeps rapid clicks on the eye from also triggering the
            // node's own double click action.
            return;
        }

        /// <summary>
        /// This function executes the visibility command depending on the
        /// mbAllComponentVisibleType bool value.
        /// false = ToggleVisibilityCommand
        /// true = AllComponentVisibleCommand
        /// </summary>
        /// <param name="ctx">EventContext</param>
        public override void OnMouseLeftClick(MouseEventContext ctx)
        {
            BrowserNode node = this.BrowserNode;
            PathedObject po = node.MakePathedObject();
            Document doc = node.Browser.Document;

            // The command reads its target from the pathed object in the first slot; the second
            // slot is left null.
            object[] context = new object[2] { po, null };

            Command cmd = null;

            if (this.mbAllComponentVisibleType == true)
            {
                // The command is looked up by name on every click; a missing registration would
                // leave cmd null and Execute would throw.
                cmd = node.Browser.Application.CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AllComponentVisibleCommand];
            }
            else
            {
                cmd = node.Browser.Application.CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleVisibilityCommand];
            }

            cmd.ExecuteContext = context;
            cmd.Execute(doc);

            // The browser display list is rebuilt because visibility can change on other nodes
            // too, such as children of a component.
            this.Browser.ResetBrowserDisplayList();

            this.Invalidate();
            // The 3D view is redrawn so the changed visibility shows at once.
            this.Browser.Document.Draw();
        }

        #endregion
    }
}

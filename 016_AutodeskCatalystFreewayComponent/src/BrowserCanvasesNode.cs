/*
 * Browser tree node for a canvases object. The constructor fills the node's gadget list with
 * Expander first, then Eye, Canvases and Caption in the order they are appended. The node reports
 * itself draggable but refuses every before/after reorder, and Clone rebuilds the node over the
 * same tree and model object.
 */
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using FreewayObjects = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Components = Autodesk.Catalyst.Components;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class BrowserCanvasesNode : BrowserNode
    {
        public BrowserCanvasesNode(BrowserTree browser,
            PathedObject fwobject)
            : base(browser, fwobject)
        {
            // build up the gadgets
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new Canvases(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        /// <summary>
        /// is this node draggable, i.e. can it be drag dropped
        /// </summary>
        public override bool IsDraggable
        {
            get { return true; }
        }

        /// <summary>
        /// The candidate node n is ignored and the answer is always false, so even though
        /// IsDraggable is true, placing this node before or after another is refused.
        /// </summary>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            return false;
        }

        public override object Clone()
        {
            // The clone goes through the constructor rather than copying fields, so it gets its
            // own newly built gadgets instead of sharing this node's.
            BrowserCanvasesNode newNode = new BrowserCanvasesNode(Browser, ModelObject);
            return newNode;
        }
    }
}

/*
 * Shows the folder that groups assembly constraints in the browser tree. The node carries only an
 * expander, a constraint-folder gadget and a caption, and supports cloning. All selection,
 * highlight and drop behavior comes unchanged from BrowserNode.
 */
namespace Autodesk.Catalyst.Freeway.Components.Browser {
  using Autodesk.Catalyst.Components.Core.Utility;
  using Autodesk.Catalyst.Components.Display.Common;
  using Autodesk.Catalyst.Components.Display.Geometry;
  using Autodesk.Catalyst.Components.Display.Renderer;
  using Autodesk.Catalyst.Components.Framework.Events;
  using Autodesk.Catalyst.Components.Framework.Objects;
  using Autodesk.Catalyst.Components.Model.Objects;
  using Autodesk.Catalyst.Components.Interfaces;
  using Point3d = Autodesk.Catalyst.Components.Core.Math.Point3d;
  using Vector3d = Autodesk.Catalyst.Components.Core.Math.Vector3d;
  using ComponentsDrawing = Autodesk.Catalyst.Components.Display.Geometry;

  using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
  using Autodesk.Catalyst.Freeway.PlugIns.Objects;

  public class BrowserAssyConstraintsFolderNode : BrowserNode {
    public BrowserAssyConstraintsFolderNode(BrowserTree browser, Autodesk.Catalyst.Components.Core.Utility.PathedObject fwobject)
      : base(browser, fwobject) {

      // The expander goes first so it sits at the left of the row, and the caption is added last.
      this.Gadgets.AddFirst(new Expander(this));
      this.Gadgets.AddLast(new AssyConstraintFolderGadget(this));
      this.Gadgets.AddLast(new Caption(this, "dummy"));
    }

    public override object Clone() {
      // Cloning builds a new folder node for the same browser and model object, with its gadgets
      // created again.
      BrowserAssyConstraintsFolderNode cloned = new BrowserAssyConstraintsFolderNode(this.Browser, this.ModelObject);
      return cloned;
    }
  }
}

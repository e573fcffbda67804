/*
 * Shows sketches and the group that holds them in the browser tree. Activating a sketch runs the
 * edit-sketch command on it. Reference checks map sketch geometry, and faces of sketch bodies,
 * back up to the level a sketch row is compared at. A sketch group can only take sketch nodes
 * dropped into it, and selecting the group does nothing.
 */
namespace Autodesk.Catalyst.Freeway.Components.Browser {
  using Autodesk.Catalyst.Components.Core.Utility;
  using Autodesk.Catalyst.Components.Framework.Objects;
  using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

  using Autodesk.Catalyst.Freeway.PlugIns.Objects;
  using Autodesk.Catalyst.Components.Body.Objects;
  using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

  public class BrowserSketchNode : BrowserNode {
    public BrowserSketchNode(BrowserTree browser, Autodesk.Catalyst.Components.Core.Utility.PathedObject fwobject)
      : base(browser, fwobject) {
      // The gadget order is expander, eye, sketch gadget, caption.
      this.Gadgets.AddFirst(new Expander(this));
      this.Gadgets.AddLast(new Eye(this));
      this.Gadgets.AddLast(new SketchGadget(this));
      this.Gadgets.AddLast(new Caption(this, "dummy"));
    }

    public override void ActivateObject() {
      Document doc = this.Browser.Document;
      // Commits the running command and leaves this sketch as the only selection before
      // EditSketchCommand executes.
      this.Browser.BrowserControlBehavior.CommitCurrentCommand();

      this.Browser.Document.SelectionSet.Clear();
      SelectObject();
      Command command = this.Browser.Application.CommandManager.Commands[
          Names.Commands.EditSketchCommand];
      command.Execute(this.Browser.Document);
    }

    public override bool IsDraggable {
      get { return true; }
    }

    public override bool CanReorderBeforeOrAfter(ref BrowserNode n) {
      // Sketches can never be reordered in the assembly tree. In the favorite-folders browser they
      // can be reordered only inside a folder node.
      if (this.Browser is Autodesk.Catalyst.Freeway.Components.Browser.AssemblyTree) {
        return false;
      }
      if (this.Browser is FavoriteFolders && this.Parent is FolderNode) {
        return true;
      }
      return false;
    }

    public override bool IsObjectReferenced(PathedObject po) {
      // The pops below are applied to po2, a new PathedObject built from po, and never to po
      // itself.
      PathedObject po2 = new PathedObject(po);

      // A piece of sketch geometry loses two levels before the base check.
      if (po2.Object is SketchGeometry) {
        po2.Pop(); // Pop Sketch geometry
        po2.Pop(); // Pop Sketch
      }
      else if (po2.Object is FreewayFace) {
        FreewayFace pFace = po2.Object as FreewayFace;
        Payload p = pFace.Payload;
        // A face loses four levels, but only when its payload body is a FreewayBody of type
        // SKETCH. Any other face, and any other object, reaches the base check as given.
        if (p != null && p.Body != null && p.Body is FreewayBody
            && (p.Body as FreewayBody).BodyType == FreewayBodyType.SKETCH) {
          po2.Pop(); // Pop face
          po2.Pop(); // Pop Sketch geometry
          po2.Pop(); // Pop Sketch
          po2.Pop(); // Pop Body
        }
      }
      return base.IsObjectReferenced(po2);
    }

    public override object Clone() {
      BrowserSketchNode cloned = new BrowserSketchNode(this.Browser, this.ModelObject);
      return cloned;
    }

  }

  public class BrowserSketchGroupNode : BrowserNode {
    public BrowserSketchGroupNode(BrowserTree browser, Autodesk.Catalyst.Components.Core.Utility.PathedObject fwobject)
      : base(browser, fwobject) {
      this.Gadgets.AddFirst(new Expander(this));
      this.Gadgets.AddLast(new SketchGroupGadget(this));
      // The caption comes from the sketches group name resource, not from the model object.
      this.Gadgets.AddLast(new Caption(this, Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.SketchesGroupName));
    }

    /// <summary>
    /// Left empty so clicking the group row never runs the base selection.
    /// </summary>
    public override void SelectObject() {
      // nothing to do
    }

    public override bool CanDropNodeInside(ref BrowserNode n) {
      // Only sketch nodes can be dropped into a sketch group.
      if (n is BrowserSketchNode)
        return true;
      return false;
    }

    public override object Clone() {
      BrowserSketchGroupNode cloned = new BrowserSketchGroupNode(this.Browser, this.ModelObject);
      return cloned;
    }
  }
}

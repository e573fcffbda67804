/*
 * Shows component instances as browser rows. These rows can report every occurrence of a
 * definition, rebuild their gadgets when child components come or go, and accept drag and drop.
 * TopBrowserComponentNode is the root row of a tree. It fixes its gadgets in the constructor and
 * can add or remove a vault gadget on demand. It cannot be dragged, and nothing can be reordered
 * before or after it.
 */
namespace Autodesk.Catalyst.Freeway.Components.Browser {
  using System.Collections.Generic;
  using Autodesk.Catalyst.Components.Core.Utility;
  using Autodesk.Catalyst.Components.Framework.Objects;
  using Autodesk.Catalyst.Components.Model.Objects;
  using Autodesk.Catalyst.Components.Display.Renderer;
  using Autodesk.Catalyst.Components.Display.Common;
  using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
  using ComponentsDrawing = Autodesk.Catalyst.Components.Display.Geometry;
  using Autodesk.Catalyst.Freeway.Components.Slicer;
  using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

  public class BrowserComponentNode : BrowserNode, System.ICloneable {
    private Component mComponentGadget;
    /// <summary>
    /// True while at least one child is a BrowserComponentNode. Its value is passed to the
    /// Component gadget each time the gadgets are rebuilt.
    /// </summary>
    private bool mbShowAllComponentVisibleGadget = false;
    private string mCaption;

    public BrowserComponentNode(
      BrowserTree browser, string caption, Autodesk.Catalyst.Components.Core.Utility.PathedObject po)
      : base(browser, po) {
      mCaption = caption;
      UpdateGadgets();
    }
    /// <summary>
    /// This constructor builds no gadgets, so a subclass that uses it must add its own.
    /// </summary>
    public BrowserComponentNode(
      BrowserTree browser, Autodesk.Catalyst.Components.Core.Utility.PathedObject po)
      : base(browser, po) {
    }

    protected virtual void UpdateGadgets() {
      // Rebuilds the whole gadget list in a fixed order: expander, eye, component, caption. The
      // component gadget is created again so it picks up the current value of
      // mbShowAllComponentVisibleGadget.
      Gadgets.Clear();
      Gadgets.AddFirst(new Expander(this));
      Gadgets.AddLast(new Eye(this));
      mComponentGadget = new Component(this, mbShowAllComponentVisibleGadget);
      Gadgets.AddLast(mComponentGadget);
      Gadgets.AddLast(new Caption(this, mCaption));
    }

    public ComponentInstance ComponentInstance {
      get { return this.ModelObject.Object as ComponentInstance; }
    }

    public Component ComponentGadget {
      get { return mComponentGadget; }
    }

    /// <summary>
    /// Walks the subtree depth-first and adds every node whose instance's Child equals
    /// targetCompDef by ==. Recursion passes only through BrowserComponentNode children, so
    /// component rows below any other kind of node are not reached.
    /// </summary>
    public void FindAllTheInstancesOfCompDefinition(ComponentDefinition targetCompDef, Set<BrowserNode> setOfOccurences) {
      var compInstance = this.ComponentInstance;
      var compDef = compInstance.Child;
      if (compDef == targetCompDef) {
        setOfOccurences.Add(this);
      }
      if (!HasChildren()) {
        return;
      }
      BrowserComponentNode node;
      foreach (BrowserNode child in Children) {
        node = child as BrowserComponentNode;
        if (node != null) {
          node.FindAllTheInstancesOfCompDefinition(targetCompDef, setOfOccurences);
        }
      }
    }

    public override void AddChild(BrowserNode n) {
      base.AddChild(n);
      // The gadgets are rebuilt only on the first component child. Later component children and
      // non-component children leave the flag and the gadgets alone.
      if ((n is BrowserComponentNode) && !mbShowAllComponentVisibleGadget) {
        mbShowAllComponentVisibleGadget = true;
        UpdateGadgets();
      }
    }

    public override void RemoveChild(BrowserNode n) {
      base.RemoveChild(n);
      // Scans the remaining children again after the removal. The gadgets are rebuilt only when
      // the presence of component children has actually changed, for example when the last one is
      // removed.
      bool bFoundCompNode = false;
      foreach (BrowserNode child in Children) {
        if (child is BrowserComponentNode) {
          bFoundCompNode = true;
          break;
        }
      }
      if (bFoundCompNode != mbShowAllComponentVisibleGadget) {
        mbShowAllComponentVisibleGadget = bFoundCompNode;
        UpdateGadgets();
      }
    }

    public override void ActivateObject() {
      // Commits the running command and leaves this node as the only selection before
      // ActivateObjectCommand executes on the document.
      this.Browser.BrowserControlBehavior.CommitCurrentCommand();

      this.Browser.Document.SelectionSet.Clear();
      SelectObject();
      Command command = this.Browser.Application.CommandManager.Commands[Names.Commands.ActivateObjectCommand];
      command.Execute(this.Browser.Document);
    }

    public override bool IsDraggable {
      get { return true; }
    }

    public override bool CanReorderBeforeOrAfter(ref BrowserNode n) {
      // In the favorite-folders browser, a component inside a folder may have any node reordered
      // around it. Elsewhere, only other component nodes may be.
      if (this.Browser is FavoriteFolders && this.Parent is FolderNode) {
        return true;
      }
      if (n is BrowserComponentNode) {
        return true;
      }
      return false;
    }

    public override bool CanDropNodeInside(ref BrowserNode n) {
      // Only body, component and mesh nodes can be dropped into a component.
      if (n is BrowserBodyNode || n is BrowserComponentNode || n is BrowserMeshNode)
        return true;
      return false;
    }

    public override object Clone() {
      // The clone's caption is "dummy" rather than mCaption.
      BrowserComponentNode cloned = new BrowserComponentNode(this.Browser, "dummy", this.ModelObject);
      return cloned;
    }

  }

  /// <summary>
  /// The root component row of a tree. It is built through the gadget-less base constructor and
  /// adds its own gadgets here.
  /// </summary>
  public class TopBrowserComponentNode : BrowserComponentNode {

    // Pins (Create/delete) UI for the Vault enable/disable feature.
    // Add this to the top node if VaultGadget is enabled.
    // remove this once the user wants to remove the VaultGadget
    private BrowserNodeGadget mVaultGadget;

    public TopBrowserComponentNode(
      BrowserTree browser, string caption, Autodesk.Catalyst.Components.Core.Utility.PathedObject po)
      : base(browser, po) {
      // The vault gadget is created here but not added. AddRemoveVaultGadget places it later,
      // right after the expander.
      this.Gadgets.AddFirst(new Expander(this));
      this.Gadgets.AddLast(new Eye(this));
      this.mVaultGadget = new DocumentTopComponentGadget(this);
      this.Gadgets.AddLast(new Component(this));
      this.Gadgets.AddLast(new Caption(this, caption));
    }

    /// <summary>
    /// Left empty so the base AddChild and RemoveChild cannot rebuild this row's gadgets. Without
    /// that, a rebuild would replace the constructor's set and drop the vault gadget.
    /// </summary>
    protected override void UpdateGadgets() {

    }

    public void AddRemoveVaultGadget(bool add) {
      // The Contains checks make repeated calls harmless: adding twice or removing when absent
      // changes nothing.
      if (add && !this.Gadgets.Contains(this.mVaultGadget)) {
        this.Gadgets.AddAfter(this.Gadgets.First, this.mVaultGadget);
      }
      if (!add && this.Gadgets.Contains(this.mVaultGadget)) {
        this.Gadgets.Remove(this.mVaultGadget);
      }
      // Whether or not the list changed, the browser display list is reset, the assembly tree's
      // extents slider is reset, and the document is redrawn.
      this.Browser.ResetBrowserDisplayList();
      this.Browser.BrowserControl.AssemblyTree.ResetExtentsSliderAndRedraw();
      this.Browser.Document.Draw();
    }

    public override void SelectObject() {
      base.SelectObject();
    }

    public override void HighlightObject() {
      base.HighlightObject();
    }

    // Block dragging from top node
    public override bool IsDraggable {
      get {
        return false;
      }
    }

    // Block any reordering to the top node
    public override bool CanReorderBeforeOrAfter(ref BrowserNode n) {
      // Nothing may be reordered before or after the root, so it always stays first.
      return false;
    }

    public override bool CanDropNodeInside(ref BrowserNode n) {
      if (n is BrowserBodyNode || n is BrowserComponentNode || n is BrowserMeshNode)
        return true;
      return false;
    }

    public override object Clone() {
      // The clone is again a top node, so it keeps the root's fixed gadgets and drag rules.
      BrowserComponentNode cloned = new TopBrowserComponentNode(this.Browser, "dummy", this.ModelObject);
      return cloned;
    }
  }
}

/*
 * Gives an assembly constraint a row in the browser tree that links the constraint to the two
 * entities it joins. Each path here first stores the node's occurrence path on the constraint and
 * then reads its two selection paths. Clicking under the select command adds both entities to the
 * selection set, or removes both. Double-clicking runs the edit-constraint command. Hovering
 * starts a two-second timer that highlights the entities in turn: both, then the first, then the
 * second. Selecting the node or moving the mouse off it stops the timer and clears those adorners.
 */
namespace Autodesk.Catalyst.Freeway.Components.Browser {
  using Autodesk.Catalyst.Components.Core.Utility;
  using Autodesk.Catalyst.Components.Framework.Events;
  using Autodesk.Catalyst.Components.Framework.Objects;
  using Autodesk.Catalyst.Components.Interfaces;
  using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
  using System.Windows.Forms;
  using System.Collections.Generic;

  public class BrowserAssyConstraintNode : BrowserNode {
    /// <summary>
    /// Kept so the constraint gadget can be reached from outside through the AssyConstraintGadget
    /// property.
    /// </summary>
    private AssyConstraintGadget mAssyConstraintGadget;
    /// <summary>
    /// Counts the timer ticks since the hover cycle began. Its value modulo 3 chooses which entity
    /// ShowInCycle highlights, and stopping the timer sets it back to 0.
    /// </summary>
    private int mTickNum = 0;
    /// <summary>
    /// Guards the timer so the Tick handler is subscribed only once per hover and unsubscribed only
    /// when it was subscribed.
    /// </summary>
    private bool mbHighlightTimerStarted = false;
    private Timer mHoldTimer = new Timer();
    /// <summary>
    /// Holds the adorners this node has put in the document, keyed by the path they highlight, so
    /// ClearAdorners removes exactly those and nothing else.
    /// </summary>
    private Dictionary<PathedObject, Adorner> mHighlightAdorners = new Dictionary<PathedObject, Adorner>();

    public BrowserAssyConstraintNode(BrowserTree browser, Autodesk.Catalyst.Components.Core.Utility.PathedObject fwobject)
      : base(browser, fwobject) {
      // The expander goes first, then the constraint gadget, and the caption goes last.
      this.Gadgets.AddFirst(new Expander(this));
      mAssyConstraintGadget = new AssyConstraintGadget(this);
      this.Gadgets.AddLast(mAssyConstraintGadget);
      this.Gadgets.AddLast(new Caption(this, "dummy"));
    }

    public override void SelectObject() {
      // Stopping the hover cycle here also removes its adorners before the selection changes.
      StartEndHighlightTimer(false);
      Document doc = this.Browser.Document;

      Interactor interactor = doc.Interactors.ActiveInteractor;
      PathedObject pathToParent;
      // Selection sets are changed only while the select command is the active interactor. Under
      // any other command the code skips straight to the base selection.
      if (interactor != null && interactor.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect) {
        // The parent path is stored on the constraint before its two selection paths are read.
        // HighlightObject, ActivateObject and the timer tick keep the same order.
        pathToParent = GetBrowserOccurencePath();
        ((IFreewayBrowserContextForConstraint)this.ModelObject.Object).SetPathFromRootToParent = pathToParent;

        // Toggles the selection: if the model object is absent, both constrained entities are
        // added; otherwise both are removed.
        if (!doc.SelectionSet.Contains(this.ModelObject)) {
          doc.SelectionSet.Add((this.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection1());
          doc.SelectionSet.Add((this.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection2());
        } else {
          doc.SelectionSet.Remove((this.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection1());
          doc.SelectionSet.Remove((this.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection2());
        }
      }
      // Multi-select is forced on for the base call. It is switched back off afterwards only if
      // this method was the one that turned it on, so a mode the user set stays as it was.
      bool alreadyHadMultiSelect = false;
      if (this.Browser.BrowserControlBehavior.DoMultiSelect) {
        alreadyHadMultiSelect = true;
      } else {
        this.Browser.BrowserControlBehavior.DoMultiSelect = true;
      }
      base.SelectObject();
      if (!alreadyHadMultiSelect) {
        this.Browser.BrowserControlBehavior.DoMultiSelect = false;
      }
      // Redraws so the selection change shows in the view.
      doc.Draw();
    }

    public override void HighlightObject() {
      Document doc = this.Browser.Document;
      // Clears all highlights first, so the early returns below leave nothing highlighted.
      doc.HighlightSet.Clear();
      PathedObject pathToParent = GetBrowserOccurencePath();
      // An empty occurrence path means there is nothing to resolve, so no hover cycle starts.
      if (pathToParent.Length == 0) {
        return;
      }
      ((IFreewayBrowserContextForConstraint)this.ModelObject.Object).SetPathFromRootToParent = pathToParent;

      // If either entity is already selected, no hover cycle starts.
      if (doc.SelectionSet.Contains((this.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection1()) ||
          doc.SelectionSet.Contains((this.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection2())) {
        return;
      }

      // Starts the two-second cycle. While mTickNum is still 0, this first ShowInCycle call
      // highlights both entities at once.
      StartEndHighlightTimer(true);
      IFreewayBrowserContextForConstraint con = this.ModelObject.Object as IFreewayBrowserContextForConstraint;
      ShowInCycle(doc, con, 0);
    }

    public override void ActivateObject() {
      Document doc = this.Browser.Document;

      Interactor interactor = doc.Interactors.ActiveInteractor;
      if (interactor != null) {
        PathedObject newPath = GetBrowserOccurencePath();
        ((IFreewayBrowserContextForConstraint)this.ModelObject.Object).SetPathFromRootToParent = newPath;

        // The edit command receives the constraint's model object followed by its two selection
        // paths, in that order.
        object[] ctx = new object[] { this.ModelObject, (this.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection1(), (this.ModelObject.Object as IFreewayBrowserContextForConstraint).PathedObjectForSelection2() };

        // A suppressed constraint does nothing on activation.
        if (!(this.ModelObject.Object as IFreewayBrowserContextForConstraint).IsSuppressed()) {
          // The running command is committed before the edit-constraint command executes on the
          // document.
          this.Browser.BrowserControlBehavior.CommitCurrentCommand();
          Command command = doc.Application.CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AssyEditConstraintCommand];
          command.ExecuteContext = ctx;
          command.Execute(doc);
        }
      }
    }

    private void ShowAdorner(Autodesk.Catalyst.Components.Core.Utility.PathedObject pObj) {
      // Asks the event manager's highlight-adorner handlers for an adorner for this path. A
      // handler supplies it through ctx.Adorner.
      SelectionEventQueryAdornerContext ctx = new SelectionEventQueryAdornerContext(this.Browser.Application, this.Browser.Application, pObj);
      this.Browser.Application.EventManager.SelectionEvents.FireQueryHighlightAdorner(ctx);
      Adorner ada = ctx.Adorner;
      // If no handler gave an adorner, nothing is shown or tracked for this path.
      if (ada != null) {
        mHighlightAdorners[pObj] = ada;
        this.Browser.Document.Adorners.Add(ada);
      }
    }

    public override void OnMouseLeave() {
      StartEndHighlightTimer(false);
    }

    private void ClearAdorners() {
      foreach (PathedObject pObj in mHighlightAdorners.Keys) {
        this.Browser.Document.Adorners.Remove(mHighlightAdorners[pObj]);
      }
      mHighlightAdorners.Clear();
    }

    private void ShowInCycle(Document doc, IFreewayBrowserContextForConstraint con, int tick) {
      ClearAdorners();
      // The switch reads mTickNum, not the tick argument. For example, tick 0 shows both, tick 1
      // shows the first, tick 2 the second, tick 3 both again. Each step clears the previous
      // adorners first.
      switch (mTickNum % 3) {
        case 1:
          ShowAdorner(con.PathedObjectForSelection1());
          break;
        case 2:
          ShowAdorner(con.PathedObjectForSelection2());
          break;
        case 0:
          ShowAdorner(con.PathedObjectForSelection1());
          ShowAdorner(con.PathedObjectForSelection2());
          break;
      }
      doc.Draw();
    }

    private void mHoldTimer_Tick(object sender, System.EventArgs e) {
      Document doc = this.Browser.Document;
      PathedObject pathToParent = GetBrowserOccurencePath();
      IFreewayBrowserContextForConstraint con = this.ModelObject.Object as IFreewayBrowserContextForConstraint;
      con.SetPathFromRootToParent = pathToParent;

      // The counter is incremented before the call, so the first tick moves the display from both
      // entities to the first alone.
      ShowInCycle(doc, con, ++mTickNum);
    }

    private void StartEndHighlightTimer(bool start) {
      if (start) {
        if (!mbHighlightTimerStarted) {
          // Sets the interval to 2000 ms, so each highlight step lasts two seconds.
          mHoldTimer.Interval = 2000;
          mHoldTimer.Tick += new System.EventHandler(mHoldTimer_Tick);
          mHoldTimer.Start();
          mbHighlightTimerStarted = true;
        }
      } else {
        if (mbHighlightTimerStarted) {
          // Stopping removes the handler, resets the counter and clears any adorners still shown.
          mHoldTimer.Tick -= new System.EventHandler(mHoldTimer_Tick);
          mHoldTimer.Stop();
          mbHighlightTimerStarted = false;
          mTickNum = 0;
          ClearAdorners();
        }
      }
    }

    public AssyConstraintGadget AssyConstraintGadget { get { return mAssyConstraintGadget; } }

    public override object Clone() {
      // The clone is a new node for the same browser and model object. Its gadgets are rebuilt,
      // and it starts with no timer or adorner state.
      BrowserAssyConstraintNode cloned = new BrowserAssyConstraintNode(this.Browser, this.ModelObject);
      return cloned;
    }

  }
}

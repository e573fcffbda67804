/*
 * Records a visibility toggle over a list of browser objects for undo and redo. Undo and Redo both
 * toggle every object again and then redraw, because a second flip restores the earlier state. A
 * null or empty list does nothing, not even a redraw.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
  class ToggleObjectVisibilityTransaction : FreewayTransaction
  {
    private List<IFreewayBrowserObject> mFwObjList;

    public ToggleObjectVisibilityTransaction(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument document, List<IFreewayBrowserObject> fwObjList) : base(document, false)
    {
      mFwObjList = fwObjList;
    }

    public override uint Size
    {
      get
      {
          return 4; 
      }
    }

    public override void Undo()
    {
      if (mFwObjList != null && mFwObjList.Count > 0)
      {
          foreach (IFreewayBrowserObject fwObj in mFwObjList)
          {
              fwObj.ToggleVisibility();
          }
          // Redraws once after all the objects have been flipped, not once per object.
          this.Document.Draw();
      }
    }
    public override void Redo()
    {
      if (mFwObjList != null && mFwObjList.Count > 0)
      {
          foreach (IFreewayBrowserObject fwObj in mFwObjList)
          {
              fwObj.ToggleVisibility();
          }
          this.Document.Draw();
      }
    }    
  }
}

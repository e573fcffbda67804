/*
 * Records an object dropped or pasted into a favorites folder so that it can be undone and redone.
 * The constructor only stores references, so the caller must already have applied the change. Undo
 * takes the object out of the target folder. For a move, Undo also puts the object back into the
 * source folder before mNext. Redo replays either the move or the ordered add, using the stored
 * relative object and drop position.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using static Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
  public class DropOrReorderInFavoritesTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
  {
    /// <summary>
    /// True when the object was moved out of mSourceFolder. False when it was only added to
    /// mTargetFolder.
    /// </summary>
    bool mbMovinMovin;

    IFreewayBrowserObject mSourceObj;
    /// <summary>
    /// The item that followed mSourceObj in the source folder before the move, or null when it was
    /// last there.
    /// </summary>
    IFreewayBrowserObject mNext;

    FreewayFavorites mSourceFolder;
    FreewayFavorites mTargetFolder;
    IFreewayBrowserObject mRelativePosObj;

    DropPointPosition mPos;

    public DropOrReorderInFavoritesTransaction(PlugIns.Objects.FreewayDocument doc, bool movinMovin,
      IFreewayBrowserObject sourceObj, IFreewayBrowserObject next, FreewayFavorites sourceFolder, FreewayFavorites targetFolder,
      IFreewayBrowserObject relativePosObj, DropPointPosition pos) : base(doc, false)
    {
      mbMovinMovin = movinMovin;

      mSourceObj = sourceObj;
      mNext = next;

      mSourceFolder = sourceFolder;
      mTargetFolder = targetFolder;
      mRelativePosObj = relativePosObj;

      mPos = pos;
    }

    public override void Undo()
    {
      if (mbMovinMovin)
      {
        mTargetFolder.Remove(mSourceObj);

        // A null mNext means the object was last, so appending it restores its old position.
        if (mNext == null)
          mSourceFolder.Add(mSourceObj);
        else
          mSourceFolder.AddOrdered(mSourceObj, mNext, DropPointPosition.eBefore);
      }
      else
      {
        mTargetFolder.Remove(mSourceObj);
      }
    }

    public override void Redo()
    {
      if (mbMovinMovin)
      {
        mTargetFolder.MoveItem(mSourceObj, mSourceFolder, mRelativePosObj, mPos);
      }
      else
      {
        mTargetFolder.AddOrdered(mSourceObj, mRelativePosObj, mPos);
      }
    }

    /// <summary>
    /// Size in bytes of the whole object
    /// </summary>
    public override uint Size
    {
      get { return 100; }
    }
  }
}

/*
 * Pastes the clipboard's cut objects into a favorites folder. Execute uses the target itself as
 * the destination if it is a favorites folder, and otherwise uses the target's parent. Objects cut
 * from outside a favorites folder are added in order. Objects cut from a favorites folder are
 * moved, unless the destination is that same folder or lies inside the object. After each change,
 * a DropOrReorderInFavoritesTransaction is constructed to record it. The clipboard is cleared on
 * success and on the skip paths, but not when an error code is returned.
 */
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
  public class PasteInFavoritesRequest : Request
  {
    PasteCommandContext mCommandContext;

    public PasteInFavoritesRequest(PasteCommandContext commandContext)
      : base()
    {
      mCommandContext = commandContext;
    }

    private PlugIns.FreewayObjects.Clipboard.FreewayClipboard FreewayClipboard
    {
      get { return mCommandContext.Document.Application.Clipboard as PlugIns.FreewayObjects.Clipboard.FreewayClipboard; }
    }

    /// <summary>
    /// Walks up the Parent chain from destination and returns true if source is any ancestor.
    /// Example: for C under B under A, IsParent(C, A) checks B, then recurses on B, whose Parent is
    /// A, so it returns true.
    /// </summary>
    private bool IsParent(FreewayFavorites destination, IFreewayBrowserObject source)
    {
      if (destination.Parent == source)
        return true;

      FreewayFavorites parent = destination.Parent;
      if (parent == null)
        return false;

      return IsParent(parent, source);
    }

    public override void Execute(ref FreewayStatus status)
    {
      // With nothing cut, an error is reported and the clipboard is left as it is.
      if (this.FreewayClipboard.CutObjects.Count == 0)
      {
        status.AddStatusCode(new PlugIns.Objects.FreewayErrorCode(PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_NO_OBJ_TO_PASTE_FAV));
        return;
      }
      var target = mCommandContext.TargetInstance;
      var sourceFolder = mCommandContext.SourceParent.Object as FreewayFavorites;       
      //if sourceFolder is not favs, add the cut objects to the target fav folder
      if (sourceFolder == null)
      {
        // If neither the target nor its parent is a favorites folder, the method returns without
        // clearing the clipboard.
        if (target.Object is FreewayFavorites || mCommandContext.TargetParent.Object is FreewayFavorites)
        {
          var addTo = target.Object as FreewayFavorites;
          if (addTo == null)
            addTo = mCommandContext.TargetParent.Object as FreewayFavorites;

          foreach (var source in this.FreewayClipboard.CutObjects)
          {
            var fwSource = source.Object as IFreewayBrowserObject;
            // Returning here keeps any objects already added in this loop and leaves the clipboard
            // uncleared.
            if (fwSource == null)
            {
              status.AddStatusCode(
                new PlugIns.Objects.FreewayErrorCode(PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_WRONG_PASTE_SOURCE));
              return;
            }

            addTo.AddOrdered(source.Object as IFreewayBrowserObject, target.Object as IFreewayBrowserObject, mCommandContext.DropPosition);

            // No source folder exists, so next is null and Undo will only remove the object from
            // addTo.
            new DropOrReorderInFavoritesTransaction(mCommandContext.Document as PlugIns.Objects.FreewayDocument,
              false,
              source.Object as IFreewayBrowserObject,
              null,
              mCommandContext.SourceParent.Object as FreewayFavorites,
              addTo,
              target.Object as IFreewayBrowserObject,
              mCommandContext.DropPosition);
          }

          this.FreewayClipboard.Clear();
        }
        return;
      }

      var dest = target.Object as FreewayFavorites;
      //if the target is fav folder itself, use it
      if (dest == null)
      {
        // otherwise use the folder holding the target
        dest = mCommandContext.TargetParent.Object as FreewayFavorites;
        // The target is not in a favorites folder, so the clipboard is emptied and nothing is
        // pasted.
        if (dest == null)
        {
          this.FreewayClipboard.Clear();
          return;
        }
      }
      //if source is the member of target fav folder dont do anything
      if (dest == sourceFolder)
      {
        this.FreewayClipboard.Clear();
        return;
      }

      foreach (var source in this.FreewayClipboard.CutObjects)
      {
        var fwSource = source.Object as IFreewayBrowserObject;
        if (fwSource == null)
        {
          status.AddStatusCode(
            new PlugIns.Objects.FreewayErrorCode(PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_WRONG_PASTE_SOURCE));
          return;
        }

        //Check if the desintation folder is a member of source object ( avoid loop reference)
        if (dest == fwSource || IsParent(dest, fwSource))
        {
          status.AddStatusCode(
            new PlugIns.Objects.FreewayErrorCode(PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_WRONG_PASTE_SOURCE));
          return;
        }

        // Read before MoveItem, while fwSource is still in the source folder, so that Undo can
        // reinsert it at its old place.
        var next = (mCommandContext.SourceParent.Object as FreewayFavorites).FindNextObject(fwSource);

        dest.MoveItem(fwSource, mCommandContext.SourceParent.Object as FreewayFavorites, target.Object as IFreewayBrowserObject, mCommandContext.DropPosition);

        new DropOrReorderInFavoritesTransaction(mCommandContext.Document as PlugIns.Objects.FreewayDocument,
          true,
          source.Object as IFreewayBrowserObject,
          next,
          mCommandContext.SourceParent.Object as FreewayFavorites,
          dest,
          target.Object as IFreewayBrowserObject,
          mCommandContext.DropPosition);
      }

      this.FreewayClipboard.Clear();
    }
  }
}

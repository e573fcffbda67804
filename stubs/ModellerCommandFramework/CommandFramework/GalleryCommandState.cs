// Stand-in for the modeller's command layer: a gallery input (a row of items, each a text, an image
// and a tag, one selected); choosing an item goes to the interactor.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GalleryCommandState : FreewayCommandState
    {
        public GalleryCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }
    }
}

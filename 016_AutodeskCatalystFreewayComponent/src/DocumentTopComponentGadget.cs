/*
 * Chooses a document node's icon from the vault status flags of its model object, and calls this
 * once when the gadget is built. The checks run in a fixed order and the first true flag wins.
 * When the object has no vault status, or no flag is set, the unknown question-mark icon is used.
 */
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class DocumentTopComponentGadget : BrowserNodeGadget
    {
        public DocumentTopComponentGadget(BrowserNode bn)
            : base(bn)
        {
            SetImages();
        }

        /// <summary>
        /// The order of the checks sets priority. If CheckedOut and OutOfDate_RedCircle are both
        /// true, the checked-out icon is shown, because its test comes first. Any flag lower in the
        /// chain only counts when every flag above it is false. The method is public, so it can be
        /// called again after the vault status changes to refresh the icon; it reads the flags
        /// fresh on each call.
        /// </summary>
        public void SetImages()
        {

            object modelObject = BrowserNode.ModelObject.Object;
            IFreewayBrowserContextForVaultStatus vaultstatus = BrowserNode.ModelObject.Object as IFreewayBrowserContextForVaultStatus;

            // Every branch repeats the null test, so a model object without vault status falls
            // through every case to the final else.
            if (vaultstatus != null && vaultstatus.CheckedOut)
            {
                SetImages(null,
                    Statics.DocumentCheckOut);
            }
            else if (vaultstatus != null && vaultstatus.Unknown_QuestionMark)
            {
                SetImages(null,
                    Statics.DocumentUnknown_QuestionMark);
            }
            else if (vaultstatus != null && vaultstatus.Latest_EmptyCircle)
            {
                SetImages(null,
                    Statics.DocumentLatest_EmptyCircle);
            }
            else if (vaultstatus != null && vaultstatus.LocalFileChanged_GreenCircle)
            {
                SetImages(null,
                    Statics.DocumentLocalFileChanged_GreenCircle);
            }
            else if (vaultstatus != null && vaultstatus.OutOfDate_RedCircle)
            {
                SetImages(null,
                    Statics.DocumentOutOfDate_RedCircle);
            }
            else if (vaultstatus != null && vaultstatus.LatestChecked_BlueTick)
            {
                SetImages(null,
                    Statics.DocumentLatestChecked_BlueTick);
            }
            else if (vaultstatus != null && vaultstatus.LocalChanged_GreenCircleTick)
            {
                SetImages(null,
                    Statics.DocumentLocalChanged_GreenCircleTick);
            }
            else if (vaultstatus != null && vaultstatus.Promote_RedCircleTick)
            {
                SetImages(null,
                    Statics.DocumentPromote_RedCircleTick);
            }
            else if (vaultstatus != null && vaultstatus.CheckedBySomeone_BlueCross)
            {
                SetImages(null,
                    Statics.DocumentCheckedBySomeone_BlueCross);
            }
            else if (vaultstatus != null && vaultstatus.SomeoneChecked_GreenCircleCross)
            {
                SetImages(null,
                    Statics.DocumentSomeoneChecked_GreenCircleCross);
            }
            else if (vaultstatus != null && vaultstatus.SomeoneCheckedEarlier_RedCircleCross)
            {
                SetImages(null,
                    Statics.DocumentSomeoneCheckedEarlier_RedCircleCross);
            }
            else
            {
                // This covers both a null vault status and a status whose flags are all false; it
                // shows the same icon as the explicit unknown flag.
                SetImages(null, Statics.DocumentUnknown_QuestionMark);
            }
        }
    }
}

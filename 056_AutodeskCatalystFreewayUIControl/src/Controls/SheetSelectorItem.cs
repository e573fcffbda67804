#region

using System.Drawing;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Utilities;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Application.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Plugin;
using Autodesk.Catalyst.UI.Common.HUDs.DocSelector;

#endregion

namespace Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls
{
    /// <summary>
    /// Sheet Selector Item for Documents.
    /// </summary>
    /// <seealso cref="Autodesk.Catalyst.UI.Common.HUDs.DocSelector.SelectorMenuItem" />
    /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
    internal class SheetSelectorItem : SelectorMenuItem
    {
        /// <summary>
        /// A ModelSheet is stored, but the Sheet property returns it as the base Sheet type.
        /// </summary>
        private ModelSheet mSheet;

        /// <summary>
        /// Initializes a new instance of the <see cref="SheetSelectorItem" /> class.
        /// </summary>
        /// <param name="headsUpDisplay">The heads up display.</param>
        /// <param name="index">The index.</param>
        /// <param name="sheet">The sheet.</param>
        public SheetSelectorItem(HeadsUpDisplay headsUpDisplay, int index, ModelSheet sheet) :
            base(headsUpDisplay, index)
        {
            mSheet = sheet;
        }

        #region Properties

        /// <summary>
        /// Get the sheet managed by this item.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public Sheet Sheet
        {
            get { return mSheet; }
        }

        /// <summary>
        /// Determines whether [is3 d sheet].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is3 d sheet]; otherwise, <c>false</c>.
        /// </value>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public bool Is3DSheet
        {
            get
            {
                // Anything that is not a ModelSheet3D counts as a 2D layout. The HUD relies on
                // this and casts such sheets to FreewaySheet2D.
                return mSheet is ModelSheet3D;
            }
        }

        #endregion

        /// <summary>
        /// Enlarges the specified enlarge.
        /// </summary>
        /// <param name="bEnlarge">if set to <c>true</c> [b enlarge].</param>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public void Enlarge(bool bEnlarge)
        {
            SheetSelectorItemHud hud = ItemHUD as SheetSelectorItemHud;
            // Assumes the item HUD is a SheetSelectorItemHud; otherwise the cast gives null and
            // the call throws.
            hud.Enlarge(bEnlarge);
        }

        /// <summary>
        /// Sets the bounds.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        protected override void SetBounds(Rectangle bounds)
        {
            base.SetBounds(bounds);
            // Keeps the HUD bounds in step with the item so hit testing uses the same rectangle.
            ItemHUD.Bounds = bounds;
        }

        /// <summary>
        /// Updates the screenshots.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public override void UpdateScreenshots()
        {
            SheetSelectorItemHud hud = ItemHUD as SheetSelectorItemHud;
            // Replaces the base behaviour completely; only this sheet's thumbnail is redrawn.
            hud.UpdateScreenshot();
        }
    }
}

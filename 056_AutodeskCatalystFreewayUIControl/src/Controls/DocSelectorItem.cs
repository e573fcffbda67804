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

namespace Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls
{
    /// <summary>
    /// Sheet Doc Selector Item class.
    /// </summary>
    /// <seealso cref="Autodesk.Catalyst.UI.Common.HUDs.DocSelector.SelectorMenuItem" />
    /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
    public class DocSelectorItem : SelectorMenuItem
    {
        private SheetSelector mSheetSelector;
        private FreewayDocument mDoc;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocSelectorItem" /> class.
        /// </summary>
        /// <param name="headsUpDisplay">The heads up display.</param>
        /// <param name="index">The index.</param>
        /// <param name="doc">The document.</param>
        public DocSelectorItem(HeadsUpDisplay headsUpDisplay, int index, FreewayDocument doc) :
            base(headsUpDisplay, index)
        {
            // The document is kept as a FreewayDocument, but the Document property exposes it only
            // as the base Document type.
            mDoc = doc;

            // When 2D sheets are disabled, no sheet selector is created and SheetSelector stays
            // null, so callers must check for null.
            if (!FreewaySheet2D.Disabled)
            {
                mSheetSelector = new SheetSelector(headsUpDisplay.Application, this);
            }
        }

        #region Properties

        /// <summary>
        /// Gets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public Document Document
        {
            get { return mDoc; }
        }

        /// <summary>
        /// Gets the sheet selector.
        /// </summary>
        /// <value>
        /// The sheet selector.
        /// </value>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public SheetSelector SheetSelector
        {
            get { return mSheetSelector; }
        }
        #endregion

        /// <summary>
        /// Enlarges the specified enlarge.
        /// </summary>
        /// <param name="bEnlarge">if set to <c>true</c> [enlarge].</param>
        /// <param name="bHighlight">if set to <c>true</c> [highlight].</param>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        internal void Enlarge(bool bEnlarge, bool bHighlight)
        {
            DocSelectorItemHud hud = ItemHUD as DocSelectorItemHud;
            // Assumes the item HUD is a DocSelectorItemHud; any other HUD type makes the cast give
            // null and this call throws.
            hud.Enlarge(bEnlarge, bHighlight);
        }

        /// <summary>
        /// Sets the bounds.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        protected override void SetBounds(Rectangle bounds)
        {
            base.SetBounds(bounds);
            // Keeps the overlay HUD on the same rectangle as the menu item, so drawing and hit
            // testing follow the layout.
            ItemHUD.Bounds = bounds;
        }

        /// <summary>
        /// Updates the screenshots.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public override void UpdateScreenshots()
        {
            base.UpdateScreenshots();

            // Null when 2D sheets are disabled; only the document screenshots are refreshed then.
            if (mSheetSelector != null)
            {
                mSheetSelector.UpdateScreenshots();
            }
        }
    }
}

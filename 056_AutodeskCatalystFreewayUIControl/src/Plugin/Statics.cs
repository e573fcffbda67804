/*
 * Holds the selector's icon bitmaps as static fields loaded once from FreewayResource, so every
 * selector item shares them. The sheet item HUD copies the default and highlight images with new
 * Bitmap before drawing on or disposing them, while the region images go straight to SetImages.
 */
using System.Drawing;

using Autodesk.Catalyst.Freeway.Properties;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Plugin
{
    /// <summary>
    /// Static instances.
    /// </summary>
    /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
    internal abstract class Statics
    {
        static internal Bitmap DocSmallDefault = FreewayResource.IconSDSelDocSmallDef;
        static internal Bitmap DocSmallHighlight = FreewayResource.IconSDSelDocSmallHl;
        /// <summary>
        /// Passed uncopied to SetImages when a sheet item is enlarged, paired with a big default
        /// copy that has the screenshot and name drawn on it.
        /// </summary>
        static internal Bitmap SheetBigRegions = FreewayResource.IconSDSelSheetBigRegion;
        static internal Bitmap SheetLayoutBigDefault = FreewayResource.IconSDSelSheetLayoutBigDef;
        static internal Bitmap SheetLayoutBigHighlight = FreewayResource.IconSDSelSheetLayoutBigHl;
        static internal Bitmap SheetLayoutSmallDefault = FreewayResource.IconSDSelSheetLayoutSmallDef;
        static internal Bitmap SheetLayoutSmallHighlight = FreewayResource.IconSDSelSheetLayoutSmallHl;
        static internal Bitmap SheetModelBigDefault = FreewayResource.IconSDSelSheetModelBigDef;
        static internal Bitmap SheetModelBigHighlight = FreewayResource.IconSDSelSheetModelBigHl;
        /// <summary>
        /// Chosen when the item's sheet is a ModelSheet3D; the SheetLayout images serve every other
        /// sheet.
        /// </summary>
        static internal Bitmap SheetModelsmallDefault = FreewayResource.IconSDSelSheetModelSmallDef;
        static internal Bitmap SheetModelSmallHighlight = FreewayResource.IconSDSelSheetModelSmallHl;
        static internal Bitmap SheetSmallRegions = FreewayResource.IconSDSelSheetSmallRegion;
    }
}

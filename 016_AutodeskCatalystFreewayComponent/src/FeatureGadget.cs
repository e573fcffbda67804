/*
 * Provides the icon gadgets for feature nodes in the browser. Feature picks its bitmap from the
 * runtime type name of the node's model object, uses a surface variant for some feature kinds, and
 * centres the icon vertically against the node's last gadget. The other classes each show one
 * fixed icon.
 */
#region Using Statements

using System;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.Browser.Properties;

#endregion Using Statements

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class Feature : BrowserNodeGadget
    {
        public Feature(BrowserNode bn) :
            base(bn)
        {
            SetFeatureImages(bn);
        }

        /// <summary>
        /// Re-runs the icon choice, for when the model object or its surface flag may have changed.
        /// </summary>
        public void UpdateFeatureImages(BrowserNode bn)
        {
            SetFeatureImages(bn);
        }

        public void SetFeatureImages(BrowserNode bn)
        {
            // The switch matches the short type name only, so a type with any other name falls
            // through to the unknown icon.
            String name = bn.ModelObject.Object.GetType().Name;
            bool isSurface = false;

            // Only a FreewayFeature can report the surface flag; any other model object is treated
            // as non-surface.
            FreewayFeature f = bn.ModelObject.Object as FreewayFeature;
            if (f != null)
            {
                isSurface = f.IsSurfaceFeature;
            }

            // Statics.unknown stays in place for any type name not listed below.
            System.Drawing.Bitmap bm = Statics.unknown;

            switch (name)
            {
                case "FreewayExtrudeFeature":
                    // Extrude, revolve, sweep and loft each have separate solid and surface icons;
                    // the other cases ignore isSurface.
                    bm = !isSurface ? Statics.ExtrudeFeature : Statics.SurfaceExtrudeFeature;
                    break;
                case "FreewayHoleFeature":
                    bm = Statics.smart_hole;
                    break;
                case "FreewayFilletFeature":
                    bm = Statics.smart_fillet;
                    break;
                case "FreewayChamferFeature":
                    bm = Statics.ChamferFeature;
                    break;
                case "FreewayRevolveFeature":
                    bm = !isSurface ? Statics.RevolveFeature : Statics.SurfaceRevolveFeature;
                    break;
                case "FreewayShellFeature":
                    bm = Statics.ShellFeature;
                    break;
                case "FreewayDraftFeature":
                    bm = Statics.DraftFeature;
                    break;
                case "FreewaySweepFeature":
                    bm = !isSurface ? Statics.SweepFeature : Statics.SurfaceSweepFeature;
                    break;
                case "FreewayMirrorPatternFeature":
                    bm = Statics.MirrorFeature;
                    break;
                case "FreewayCircularPatternFeature":
                    bm = Statics.smart_c_pattern;
                    break;
                case "FreewayRectangularPatternFeature":
                    bm = Statics.smart_r_pattern;
                    break;
                case "FreewayPathPatternFeature":
                    bm = Statics.smart_p_pattern;
                    break;
                case "FreewayLoftFeature":
                    bm = !isSurface ? Statics.LoftFeature : Statics.SurfaceLoftFeature;
                    break;
                case "FreewayThickenFeature":
                    bm = Statics.ThickenFeature;
                    break;
                case "FreewaySurfaceOffsetFeature":
                    bm = Statics.SurfaceOffsetFeature;
                    break;
                case "FreewaySurfacePatchFeature":
                    bm = Statics.SurfacePatchFeature;
                    break;
                case "FreewayRibFeature":
                    bm = Statics.RibFeature;
                    break;
                case "FreewaySculptFeature":
                    bm = Statics.SculptFeature;
                    break;
                default:
                    break;
            }

            SetImages(null, bm);
        }

        public override void SetPosition(System.Drawing.Point position)
        {
            int yDiff = 0;

            if (mImageForDefaultState != null)
            {
                // Centres the image against the height of the node's last gadget. A 20-pixel
                // gadget and a 16-pixel image give yDiff 2, integer division drops the odd half (a
                // 19-pixel gadget gives 1), and a taller image gives a negative shift. Without a
                // default image the position is used unchanged.
                yDiff = (this.BrowserNode.Gadgets.Last.Value.Extents.Height - mImageForDefaultState.Size.Height) / 2;
            }

            System.Drawing.Point newPosition = new System.Drawing.Point(position.X, position.Y + yDiff);
            mExtents.Location = newPosition;

            Invalidate();
        }
    }

    public class FeatureGroup : BrowserNodeGadget
    {
        public FeatureGroup(BrowserNode bn) : base(bn)
        {
            SetImages(null, Statics.GenericFolder);
        }
    }

    public class FeatureFaceCount : BrowserNodeGadget
    {
        public FeatureFaceCount(BrowserNode bn)
            : base(bn)
        {
            SetImages(null, Statics.Faces);
        }
    }

    public class FeaturePatternOccurrence : BrowserNodeGadget
    {
        public FeaturePatternOccurrence(BrowserNode bn) :
            base(bn)
        {
            // Uses the same icon as the rectangular pattern feature case in Feature.
            SetImages(null, Statics.smart_r_pattern);
        }
    }
}

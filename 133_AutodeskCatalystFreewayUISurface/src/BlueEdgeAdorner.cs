/*
 * Highlights a referenced object in translucent blue with solid blue edges by overriding two hooks
 * of ReferenceHighlightAdorner. One hook fills the given shader attribute with colours, widths and
 * switches. The other returns a fixed GUID that is shared by every instance.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// This class defines an blue edge adorner.
    /// </summary>
    internal class BlueEdgeAdorner : ReferenceHighlightAdorner
    {
        /// <summary>
        /// Because this is static and fixed, every BlueEdgeAdorner returns this same value from
        /// GetGUID.
        /// </summary>
        private static Guid _kReferenceGroupId = new Guid("BC04FDC5-4B93-460E-A9B7-F5B111C094FB");

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="adornedObject">The reference to object to hightlight</param>
        public BlueEdgeAdorner(PathedObject adornedObject)
            : base(adornedObject)
        {
        }

        /// <summary>
        /// Configures the highlight shading.
        /// </summary>
        /// <param name="shaderAtt">The shader attribute</param>
        protected override void _ConfigureHighlight(ShaderAttribute shaderAtt)
        {
            // An alpha of 26 out of 255 makes the fill about 10% opaque. An alpha of 2 leaves back
            // faces under 1% opaque, which is nearly invisible.
            shaderAtt.Properties.Add("Highlight.BaseColor", Color.FromArgb(26, Color.Blue));
            shaderAtt.Properties.Add("Highlight.BackFaceColor", Color.FromArgb(2, Color.Blue));
            shaderAtt.Properties.Add("Highlight.LineColor", Color.Blue);
            shaderAtt.Properties.Add("Highlight.LineWidth", 2);
            shaderAtt.Properties.Add("Highlight.HaloWidth", 1);

            // Edges are drawn as lines rather than as a glow, so the line colour and the 2-pixel
            // width set above are what show.
            shaderAtt.Properties.Add("Highlight.UseLines", true);
            shaderAtt.Properties.Add("Highlight.UseGlow", false);
            shaderAtt.Properties.Add("Highlight.BurnVisibleLines", true);
            // ObjectIdClass is inherited from the base adorner and is not set in this class.
            shaderAtt.Properties.Add("Highlight.ObjectIdClass", ObjectIdClass);

            shaderAtt.DynamicComposite = true;
        }

        protected override Guid GetGUID()
        {
            return _kReferenceGroupId;
        }
    }
}

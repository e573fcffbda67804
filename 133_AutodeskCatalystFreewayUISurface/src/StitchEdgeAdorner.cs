/*
 * Defines two reference-highlight adorners for an adorned pathed object: one for edges being
 * stitched (green) and one for edges being unstitched (red). Each fills the shader attribute's
 * properties in _ConfigureHighlight with the same settings, differing only in hue. Each also
 * returns its own constant GUID from GetGUID, so the two highlight kinds carry separate
 * identifiers.
 */
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Context;
using Autodesk.Catalyst.Components.Display.Data;
using Autodesk.Catalyst.Components.Framework.Interfaces;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using System;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands {
    internal class StitchEdgeAdorner : ReferenceHighlightAdorner
    {
        /// <summary>
        /// The field is static, so every StitchEdgeAdorner instance reports this one identifier. It
        /// differs from UnStitchEdgeAdorner's value.
        /// </summary>
        private static Guid _kReferenceGroupId = new Guid("E3DD8174-EB7A-48F4-A1A3-8C7DE15D0F51");
        public StitchEdgeAdorner(PathedObject adornedObject) : base(adornedObject) { }

        protected override void _ConfigureHighlight(ShaderAttribute shaderAtt)
        {
            // Alpha 26 of 255 gives the face fill roughly 10% opacity.
            shaderAtt.Properties.Add("Highlight.BaseColor", Color.FromArgb(26, Color.Green));
            // 0.01 * 255 = 2.55 is truncated by the int cast to 2, which leaves back faces almost
            // invisible.
            shaderAtt.Properties.Add("Highlight.BackFaceColor", Color.FromArgb((int)(0.01 * 255), Color.Green));
            shaderAtt.Properties.Add("Highlight.LineColor", Color.Green);
            shaderAtt.Properties.Add("Highlight.LineWidth", 2);
            shaderAtt.Properties.Add("Highlight.HaloWidth", 1);
            // Lines are drawn with width 2 and a halo of 1, and glow is turned off.
            shaderAtt.Properties.Add("Highlight.UseLines", true);
            shaderAtt.Properties.Add("Highlight.UseGlow", false);
            shaderAtt.Properties.Add("Highlight.BurnVisibleLines", true);
        }

        protected override Guid GetGUID()
        {
            return _kReferenceGroupId;
        }
    }


    internal class UnStitchEdgeAdorner : ReferenceHighlightAdorner
    {
        /// <summary>
        /// The GUID is kept distinct from StitchEdgeAdorner's, so the two highlights are told
        /// apart.
        /// </summary>
        private static Guid _kReferenceGroupId = new Guid("065B3D02-E5DE-4D14-9F1D-755C971E77F6");
        public UnStitchEdgeAdorner(PathedObject adornedObject) : base(adornedObject) { }

        protected override void _ConfigureHighlight(ShaderAttribute shaderAtt)
        {
            // These settings mirror StitchEdgeAdorner with red in place of green, so a change to
            // one adorner's values usually belongs in both to keep them matching.
            shaderAtt.Properties.Add("Highlight.BaseColor", Color.FromArgb(26, Color.Red));
            shaderAtt.Properties.Add("Highlight.BackFaceColor", Color.FromArgb((int)(0.01 * 255), Color.Red));
            shaderAtt.Properties.Add("Highlight.LineColor", Color.Red);
            shaderAtt.Properties.Add("Highlight.LineWidth", 2);
            shaderAtt.Properties.Add("Highlight.HaloWidth", 1);
            shaderAtt.Properties.Add("Highlight.UseLines", true);
            shaderAtt.Properties.Add("Highlight.UseGlow", false);
            shaderAtt.Properties.Add("Highlight.BurnVisibleLines", true);
        }

        protected override Guid GetGUID()
        {
            return _kReferenceGroupId;
        }
    }
}

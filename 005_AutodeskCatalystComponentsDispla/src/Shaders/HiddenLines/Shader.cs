/*
 * Identifies the hidden-lines shader and provides static accessors for four properties on a
 * ShaderAttribute: whether hidden lines show, their color, the visible-line color and the dash
 * style. Every accessor first checks that the attribute's ShaderId equals the hidden-lines factory
 * identifier. Getters fall back to false, Black or DASHED2 when the entry is missing, of another
 * type, or belongs to another shader, and setters silently skip non-matching attributes. The
 * shader reports zero passes, and its activation and draw hooks are empty.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Display.Shaders.HiddenLines
{
    /// <summary>
    /// Hidden Lines implementation as a Shader
    /// </summary>
    public class Shader : Autodesk.Catalyst.Components.Display.Shaders.Shader
    {
        /// <summary>
        /// Property key for the boolean that turns hidden-line display on.
        /// </summary>
        public const string kHiddenLines = "Lines.Hidden";

        /// <summary>
        /// Property key for the hidden-line color.
        /// </summary>
        public const string kColor = "Lines.Color";

        /// <summary>
        /// Property key for the color used for visible lines.
        /// </summary>
        public const string kVisibleColor = "Lines.VisibleColor";

        /// <summary>
        /// Property key for the LineAppearance.DashLineStyle value.
        /// </summary>
        public const string kDashStyle = "Lines.DashStyle";

        /// <summary>
        /// All accessors pass through this check, so only this shader's attributes are read or
        /// written.
        /// </summary>
        static private bool AttMatches(ShaderAttribute att)
        {
            return att.ShaderId == Autodesk.Catalyst.Components.Display.Shaders.HiddenLines.ShaderFactory.kUniqueIdentifier;
        }

        /// <summary>
        /// Returns true is lines should be shown when hidden
        /// </summary>
        static public bool HiddenLines(ShaderAttribute att)
        {
            object o = att.Properties[kHiddenLines];
            // The result is true only when the attribute matches, the entry exists, it is exactly
            // a bool, and that bool is true. Any other case gives false.
            return AttMatches(att) && o != null && (o.GetType() == typeof(bool)) && (bool)o;
        }

        static public void HiddenLines(ShaderAttribute att, bool bShowHiddenLines)
        {
            if (AttMatches(att))
            {
                att.Properties[kHiddenLines] = bShowHiddenLines;
            }
        }

        static public System.Drawing.Color Color(ShaderAttribute att)
        {
            object o = att.Properties[kColor];
            if (AttMatches(att) && o != null && o.GetType() == typeof(System.Drawing.Color))
            {
                return (System.Drawing.Color)o;
            }
            // Black is the fallback for the hidden-line color when the entry is missing or
            // mismatched.
            return System.Drawing.Color.Black;
        }

        static public void Color(ShaderAttribute att, System.Drawing.Color clr)
        {
            if (AttMatches(att))
            {
                att.Properties[kColor] = clr;
            }
        }

        static public System.Drawing.Color VisibleColor(ShaderAttribute att)
        {
            object o = att.Properties[kVisibleColor];
            if (AttMatches(att) && o != null && o.GetType() == typeof(System.Drawing.Color))
            {
                return (System.Drawing.Color)o;
            }
            // The visible-line color falls back to the same Black, so both colors read as Black
            // when unset.
            return System.Drawing.Color.Black;
        }

        static public void VisibleColor(ShaderAttribute att, System.Drawing.Color clr)
        {
            if (AttMatches(att))
            {
                att.Properties[kVisibleColor] = clr;
            }
        }

        public static LineAppearance.DashLineStyle DashStyle(ShaderAttribute att)
        {
            object o = att.Properties[kDashStyle];
            // The entry must be exactly a DashLineStyle value. A plain integer stored under this
            // key is treated as missing.
            if (AttMatches(att) && o != null && o.GetType() == typeof(LineAppearance.DashLineStyle))
            {
                return (LineAppearance.DashLineStyle)o;
            }

            // DASHED2 is the fallback when no usable dash style is stored.
            return LineAppearance.DashLineStyle.DASHED2;
        }

        /// <summary>
        /// Writes the style only for matching attributes, and otherwise does nothing.
        /// </summary>
        public static void DashStyle(ShaderAttribute att, LineAppearance.DashLineStyle dashStyle)
        {
            if (AttMatches(att))
            {
                att.Properties[kDashStyle] = dashStyle;
            }
        }

        public override Guid UniqueIdentifier
        {
            get { return ShaderFactory.kUniqueIdentifier; }
        }

        /// <summary>
        /// This shader doesn't directly render, but inspects the framebuffer
        /// </summary>
        public override uint NumberOfPasses
        {
            get { return 0; }
        }

        public override ShaderFlags Flags
        {
            get { return ShaderFlags.None; }
        }

        protected override void OnActivate()
        {
        }

        protected override void OnDeactivate()
        {
        }

        protected override void OnDrawBegin()
        {
        }

        protected override void OnPassBegin()
        {
        }

        /// <summary>
        /// Leaves items undrawn, which fits the zero pass count above.
        /// </summary>
        protected override void OnDraw(DisplayListItem item)
        {
        }

        protected override void OnPassEnd()
        {
        }

        protected override void OnDrawEnd()
        {
        }

        /// <summary>
        /// Passes the renderer straight to the base shader, with no further setup.
        /// </summary>
        public Shader(Renderer.Renderer r)
            : base(r)
        {
        }
    }
}

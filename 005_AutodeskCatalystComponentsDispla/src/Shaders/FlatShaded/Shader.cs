/*
 * Identifies the flat shader and provides static accessors that read and write its color and state
 * entries on a ShaderAttribute. Each accessor acts only when the attribute's ShaderId equals the
 * flat-shaded factory identifier. Getters return Black or 0 when the entry is absent, of another
 * type, or on another shader, and setters silently skip non-matching attributes. The shader
 * reports one pass, and its draw hooks do nothing.
 */
using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Display.Shaders.FlatShaded
{
    /// <summary>
    /// Flat shader implementation
    /// </summary>
    public class Shader : Autodesk.Catalyst.Components.Display.Shaders.Shader
    {
        /// <summary>
        /// Property key under which the state value is stored as a float.
        /// </summary>
        public const string kState = "State";

        /// <summary>
        /// Property key under which the color is stored as a System.Drawing.Color.
        /// </summary>
        public const string kColor = "Color";

        static private bool AttMatches(ShaderAttribute att)
        {
            // Gates every accessor, so properties belonging to other shaders' attributes are never
            // read or changed here.
            return att.ShaderId == Autodesk.Catalyst.Components.Display.Shaders.FlatShaded.ShaderFactory.kUniqueIdentifier;
        }

        static public System.Drawing.Color Color(ShaderAttribute att)
        {
            // The type test is exact, so an entry of any other type returns Black just as a
            // missing entry does.
            object o = att.Properties[kColor];
            if (AttMatches(att) && o != null && o.GetType() == typeof(System.Drawing.Color))
            {
                return (System.Drawing.Color)o;
            }
            return System.Drawing.Color.Black;
        }

        /// <summary>
        /// On a non-matching attribute the call does nothing, with no error raised.
        /// </summary>
        static public void Color(ShaderAttribute att, System.Drawing.Color clr)
        {
            if (AttMatches(att))
            {
                att.Properties[kColor] = clr;
            }
        }

        static public float State(ShaderAttribute att)
        {
            object o = att.Properties[kState];
            // The value must be boxed exactly as a float. A stored double such as 0.5 would return
            // 0.
            if (AttMatches(att) && o != null && o.GetType() == typeof(float))
            {
                return (float)o;
            }
            return 0;
        }

        static public void State(ShaderAttribute att, float state)
        {
            if (AttMatches(att))
            {
                att.Properties[kState] = state;
            }
        }

        public Shader(Renderer.Renderer renderer)
            : base(renderer)
        {
        }

        public override Guid UniqueIdentifier
        {
            get { return ShaderFactory.kUniqueIdentifier; }
        }

        /// <summary>
        /// Reports one pass, even though the pass hooks below draw nothing.
        /// </summary>
        public override uint NumberOfPasses
        {
            get { return 1; }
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
        /// Leaves each item undrawn, since the body is empty.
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
    }
}

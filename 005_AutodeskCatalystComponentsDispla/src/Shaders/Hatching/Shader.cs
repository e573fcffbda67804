using System;
using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Interfaces.Names;

namespace Autodesk.Catalyst.Components.Display.Shaders.Hatching
{
    using AttMatrix = System.Collections.Generic.Dictionary<string, 
                      System.Collections.Generic.LinkedList<Attributes.ShaderAttribute>>;

    /// <summary>
    /// A Hatching shader.
    /// </summary>
    public class Shader : Shaders.Shader
    {
        public const string kPatternId = "Hatching.PatternId";
        public const string kLineColor = "Hatching.LineColor";
        public const string kLineWeight = "Hatching.LineWeight";
        public const string kScale = "Hatching.Scale";
        public const string kAngle = "Hatching.Angle";

        /// <summary>
        /// Only attributes created for this shader's identifier supply values; any other attribute
        /// gets the defaults.
        /// </summary>
        private static bool AttMatches(ShaderAttribute att)
        {
            return (att.ShaderId == ShaderFactory.kUniqueIdentifier);
        }

        /// <summary>
        /// Getter for 'pattern id' shader attribute value.
        /// </summary>
        /// <param name="att">Shader attribute</param>
        /// <returns>'pattern id' value</returns>
        public static string PatternId(ShaderAttribute att)
        {
            // The property is read before the identifier check, so this lookup runs even for
            // attributes from other shaders.
            var value = att.Properties[kPatternId];
            if (AttMatches(att) &&
                value != null &&
                value.GetType() == typeof(string))
            {
                return (string)value;
            }

            // When the attribute is missing, belongs to another shader or has the wrong type, the
            // simple pattern is used.
            return HatchingPatternIds.Simple;
        }

        /// <summary>
        /// Getter for 'line color' shader attribute value.
        /// </summary>
        /// <param name="att">Shader attribute</param>
        /// <returns>'line color' value</returns>
        public static Color LineColor(ShaderAttribute att)
        {
            var value = att.Properties[kLineColor];
            if (AttMatches(att) &&
                value != null &&
                value.GetType() == typeof(Color))
            {
                return (Color)value;
            }

            // Default line colour is black.
            return Color.Black;
        }

        /// <summary>
        /// Getter for 'line weight' shader attribute value.
        /// </summary>
        /// <param name="att">Shader attribute</param>
        /// <returns>'line weight' value</returns>
        public static double LineWeight(ShaderAttribute att)
        {
            var value = att.Properties[kLineWeight];
            if (AttMatches(att) &&
                value != null &&
                value.GetType() == typeof(double))
            {
                return (double)value;
            }

            // Default line weight is 1.0.
            return 1.0;
        }

        /// <summary>
        /// Getter for 'scale' shader attribute value.
        /// </summary>
        /// <param name="att">Shader attribute</param>
        /// <returns>'scale' value</returns>
        public static double Scale(ShaderAttribute att)
        {
            var value = att.Properties[kScale];
            if (AttMatches(att) &&
                value != null &&
                value.GetType() == typeof(double))
            {
                return (double)value;
            }

            // Default scale is 1.0, meaning no scaling.
            return 1.0;
        }

        /// <summary>
        /// Getter for 'angle' shader attribute value.
        /// </summary>
        /// <param name="att">Shader attribute</param>
        /// <returns>'angle' value</returns>
        public static double Angle(ShaderAttribute att)
        {
            var value = att.Properties[kAngle];
            if (AttMatches(att) &&
                value != null &&
                value.GetType() == typeof(double))
            {
                return (double)value;
            }

            // Default angle is 0.0.
            return 0.0;
        }

        /// <summary>
        /// Construct a Hatching shader operating off the given renderer.
        /// </summary>
        /// <param name="renderer">The renderer.</param>
        public Shader(Renderer.Renderer renderer)
            : base(renderer)
        {
        }

        #region +++ Protected +++

        #region +++ Virtual members +++

        /// <see cref="Shaders.Shader.UniqueIdentifier"/>
        public override Guid UniqueIdentifier
        {
            // Must be the same identifier that AttMatches checks, so the getters accept this
            // shader's own attributes.
            get { return ShaderFactory.kUniqueIdentifier; }
        }

        /// <see cref="Shaders.Shader.NumberOfPasses"/>
        public override uint NumberOfPasses
        {
            // Drawn in one pass, but every draw hook below is empty, so the shader renders
            // nothing.
            get { return 1; }
        }

        /// <see cref="Shaders.Shader.Flags"/>
        public override ShaderFlags Flags
        {
            get { return ShaderFlags.None; }
        }

        protected override void OnActivate() { }

        protected override void OnDeactivate() { }

        protected override void OnDrawBegin() { }

        protected override void OnPassBegin() { }

        protected override void OnDraw(DisplayListItem item) { }

        protected override void OnPassEnd() { }

        protected override void OnDrawEnd() { }

        #endregion

        #endregion
    }
}

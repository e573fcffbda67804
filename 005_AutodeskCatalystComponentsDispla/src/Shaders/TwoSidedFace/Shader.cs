using System;
using System.Linq;
using System.Drawing;

using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Win32;

using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace Autodesk.Catalyst.Components.Display.Shaders.TwoSidedFace
{
    /// <summary>
    /// Shader for two sided faces with separate front and back colors
    /// </summary>
    public class Shader : Autodesk.Catalyst.Components.Display.Shaders.Shader
    {
        #region Constants

        /// <summary>
        /// Property key for the back face color.
        /// </summary>
        public const string kBackFaceColor = "TwoSidedFace.BackFaceColor";

        /// <summary>
        /// Property key for the front face color.
        /// </summary>
        public const string kFrontFaceColor = "TwoSidedFace.FrontFaceColor";

        #endregion

        #region Statics
        private static bool AttMatches(ShaderAttribute att)
        {
            // Colours are honoured for this shader and for the selection shader, so selected faces
            // keep their two-sided colours.
            return att.ShaderId == ShaderFactory.kUniqueIdentifier ||
                att.ShaderId == Autodesk.Catalyst.Components.Display.Shaders.Selection.ShaderFactory.kUniqueIdentifier;
        }
        private static Color _GetColor(ShaderAttribute att, string key, ref Color def)
        {
            object val;
            if (att.Properties.TryGetValue(key, out val))
            {
                // A stored value of any type other than Color, or an attribute for another shader,
                // falls back to the default instead of throwing.
                if (AttMatches(att) && val != null && val.GetType() == typeof(Color))
                    return (Color)val;
                return def;
            }
            return def; // default value;
        }
        public static Color BackFaceColor(ShaderAttribute att)
        {
            return _GetColor(att, kBackFaceColor, ref kDefaultBackfaceColor);
        }
        public static Color FrontFaceColor(ShaderAttribute att)
        {
            return _GetColor(att, kFrontFaceColor, ref kDefaultFrontfaceColor);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Unique identifier for this shader.
        /// </summary>
        public override System.Guid UniqueIdentifier
        {
            get { return ShaderFactory.kUniqueIdentifier; }
        }

        /// <summary>
        /// Get the number of passes used to render this shader.
        /// </summary>
        public override uint NumberOfPasses
        {
            // Zero passes and empty callbacks mean this shader does no drawing itself; it only
            // supplies colour settings through the static accessors.
            get { return 0; }
        }

        /// <summary>
        /// Get flags used to describe shader behaviors.
        /// </summary>
        public override ShaderFlags Flags
        {
            get { return ShaderFlags.None; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when a shader was selected to be used from a LayoutShaders object.
        /// </summary>
        protected override void OnActivate()
        {
        }

        /// <summary>
        /// Called when a shader was deselected.
        /// </summary>
        protected override void OnDeactivate()
        {
        }

        /// <summary>
        /// The drawing of all IDisplayObjects has begun.
        /// </summary>
        protected override void OnDrawBegin()
        {
        }

        protected override void OnPassBegin()
        {
        }

        protected override void OnDraw(DisplayListItem item)
        {
        }

        protected override void OnPassEnd()
        {
        }

        /// <summary>
        /// The drawing of all IDisplayObjects has ended.
        /// </summary>
        protected override void OnDrawEnd()
        {
        }

        #endregion

        #region Construction

        /// <summary>
        /// Constructor for two sided face shader
        /// </summary>
        /// <param name="r">Renderer</param>
        public Shader(Autodesk.Catalyst.Components.Display.Renderer.Renderer r) : base(r)
        {
        }
        #endregion

        #region Members

        /// <summary>
        /// Default back face color.
        /// </summary>
        private static Color kDefaultBackfaceColor = Color.FromArgb(2, Color.Yellow);

        /// <summary>
        /// Default front face color
        /// </summary>
        private static Color kDefaultFrontfaceColor = Color.FromArgb(2, Color.Gray);

        #endregion
    }
}

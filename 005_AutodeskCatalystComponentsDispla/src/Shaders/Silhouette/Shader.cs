/*
 * Provides the silhouette shader and static accessors for its colour and weight on a
 * ShaderAttribute. Each accessor acts only when the attribute's ShaderId equals this shader
 * factory's identifier. Readers otherwise fall back to Black and 2, and writers do nothing. The
 * shader itself reports zero passes and has empty activation, pass and draw hooks.
 */
using System;

using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Names;

using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Attributes;

using System.Drawing;
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Components.Display.Shaders.Silhouette
{
    public class Shader : Autodesk.Catalyst.Components.Display.Shaders.Shader
    {
        #region Class Properties

        public const string kColor = "Silhouette.Color";
        /// <summary>
        /// These keys index att.Properties; readers and writers must use these constants so both
        /// sides agree on the exact strings.
        /// </summary>
        public const string kWeight = "Silhoutte.Weight";

        private static bool AttMatches(ShaderAttribute att)
        {
            return att.ShaderId == ShaderFactory.kUniqueIdentifier;
        }

        public static System.Drawing.Color Color(ShaderAttribute att)
        {
            // The property is fetched before the id check. Black is returned when the id differs,
            // the value is missing, or its runtime type is not exactly Color.
            object obj = att.Properties[kColor];
            return (AttMatches(att) && obj != null && obj.GetType() == typeof(System.Drawing.Color)) ? (System.Drawing.Color)obj : System.Drawing.Color.Black;
        }

        public static void Color(ShaderAttribute att, System.Drawing.Color clr)
        {
            // Attributes belonging to other shaders are silently left unchanged.
            if (AttMatches(att)) { att.Properties[kColor] = clr; }
        }

        public static uint Weight(ShaderAttribute att)
        {
            object obj = att.Properties[kWeight];
            // The exact type test means a stored int 3 is not accepted; only a boxed uint is read,
            // and anything else yields 2.
            return (AttMatches(att) && obj != null && obj.GetType() == typeof(uint)) ? (uint)obj : 2;
        }

        public static void Weight(ShaderAttribute att, uint weight)
        {
            // Stored as a boxed uint, which is the only type Weight's reader accepts.
            if (AttMatches(att)) { att.Properties[kWeight] = weight; }
        }
        #endregion

        #region Public Shader Methods and Properties
        public override Guid UniqueIdentifier
        {
            get { return ShaderFactory.kUniqueIdentifier; }
        }

        public override uint NumberOfPasses
        {
            // Zero is returned here, and every per-pass and draw override below is empty.
            get { return 0; }
        }

        public override ShaderFlags Flags
        {
            get { return ShaderFlags.None; }
        }

        protected override void OnActivate()
        {}

        protected override void OnDeactivate()
        {}

        protected override void OnDrawBegin()
        {}

        protected override void OnPassBegin()
        {}

        protected override void OnDraw(DisplayListItem item)
        {}

        protected override void OnPassEnd()
        {}

        protected override void OnDrawEnd()
        {}
        #endregion

        /// <summary>
        /// The renderer is handed to the base Shader constructor.
        /// </summary>
        public Shader(Renderer.Renderer r)
            : base(r)
        {}
    }
}

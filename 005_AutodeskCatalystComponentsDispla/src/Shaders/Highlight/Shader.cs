/*
 * Highlight shader whose drawing hooks do nothing; its working part is the set of static accessors
 * that read highlight settings from a ShaderAttribute's property bag. Each accessor looks up a
 * string key and accepts the stored value only when the attribute belongs to the Highlight or
 * Selection shader and the value's runtime type matches exactly. Otherwise it returns a fixed
 * default, so callers asking for, say, GlowWidth get a value back even when nothing was set.
 */
using System;
using System.Drawing;
using attr = Autodesk.Catalyst.Components.Display.Attributes;
using dis = Autodesk.Catalyst.Components.Display.Renderer;
using bg = Autodesk.Catalyst.Components.Core.BoundingGeometry;

namespace Autodesk.Catalyst.Components.Display.Shaders.Highlight
{
    public class Shader : Display.Shaders.Shader
    {
        /// <summary>
        /// Default colours are given as alpha, red, green, blue. The back-face default reuses the
        /// base colour at alpha 38, giving (38, 0, 102, 255).
        /// </summary>
        private static Color kDefaultBaseColor = Color.FromArgb(128, 0, 102, 255);
        private static Color kDefaultBackfaceColor = Color.FromArgb(38, kDefaultBaseColor);
        private static Color kDefaultGlowColor = Color.FromArgb(205, 205, 205, 255);
        private static Color kDefaultHaloColor = Color.FromArgb(128, Color.White);
        private static Color kDefaultHiddenLineColor = Color.FromArgb(255, 46, 64, 125);
        private static Color kDefaultLineColor = Color.FromArgb(255, 78, 120, 214);
        /// <summary>
        /// Property keys shared by whoever fills a ShaderAttribute and by the accessors below; a
        /// value stored under any other spelling is never read.
        /// </summary>
        public const string kBackFaceColor = "Highlight.BackFaceColor";
        public const string kBaseColor = "Highlight.BaseColor";
        public const string kGlowColor = "Highlight.GlowColor";
        public const string kGlowWidth = "Highlight.GlowWidth";
        public const string kHaloColor = "Highlight.HaloColor";
        public const string kHaloWidth = "Highlight.HaloWidth";
        public const string kHiddenLineColor = "Highlight.HiddenLineColor";
        public const string kLineColor = "Highlight.LineColor";
        public const string kLineWidth = "Highlight.LineWidth";
        public const string kUseBase = "Highlight.UseBase";
        public const string kUseGlow = "Highlight.UseGlow";
        public const string kUseHalo = "Highlight.UseHalo";
        public const string kUseHiddenLines = "Highlight.UseHiddenLines";
        public const string kUseLines = "Highlight.UseLines";
        public const string kObjectIdClass = "Highlight.ObjectIdClass";
        public const string kBurnVisibleLines = "Highlight.BurnVisibleLines";

        /// <summary>
        /// Only attributes tagged with the Highlight or Selection shader identifier are honoured.
        /// An attribute for another shader yields every default even if it carries these keys.
        /// </summary>
        private static bool AttMatches(attr.ShaderAttribute att)
        {
            return (att.ShaderId == Shaders.Highlight.ShaderFactory.kUniqueIdentifier ||
                    att.ShaderId == Shaders.Selection.ShaderFactory.kUniqueIdentifier);
        }

        /// <summary>
        /// Returns def when the key is absent, the attribute is for another shader, the value is
        /// null or the value is not exactly a Color. The def argument is only read and never
        /// assigned.
        /// </summary>
        private static Color _GetColor(attr.ShaderAttribute att, string key, ref Color def)
        {
            object v = null;

            if (att.Properties.TryGetValue(key, out v) == false)
            {
                return def;
            }

            if (AttMatches(att) && v != null && v.GetType() == typeof(Color))
            {
                return (Color)v;
            }
            return def;
        }

        public static Color BackFaceColor(attr.ShaderAttribute att) 
        { 
            return _GetColor(att, kBackFaceColor, ref kDefaultBackfaceColor); 
        }

        public static Color BaseColor(attr.ShaderAttribute att)
        {
            return _GetColor(att, kBaseColor, ref kDefaultBaseColor); 
        }

        public static Color GlowColor(attr.ShaderAttribute att) 
        { 
            return _GetColor(att, kGlowColor, ref kDefaultGlowColor); 
        }

        public static Color HaloColor(attr.ShaderAttribute att) 
        { 
            return _GetColor(att, kHaloColor, ref kDefaultHaloColor); 
        }

        public static Color HiddenLineColor(attr.ShaderAttribute att) 
        { 
            return _GetColor(att, kHiddenLineColor, ref kDefaultHiddenLineColor); 
        }

        public static Color LineColor(attr.ShaderAttribute att) 
        { 
            return _GetColor(att, kLineColor, ref kDefaultLineColor); 
        }


        /// <summary>
        /// Follows the same rules for integers, with an exact type test. A long or short of 3
        /// stored under kGlowWidth is not an int, so GlowWidth returns its default of 2 instead of
        /// converting.
        /// </summary>
        private static int _GetInteger(attr.ShaderAttribute att, string key, int def)
        {
            object v = null;

            if (att.Properties.TryGetValue(key, out v) == false)
            {
                return def;
            }

            if (AttMatches(att) && v != null && v.GetType() == typeof(int))
            {
                return (int)v;
            }
            else
            {
                return def;
            }

        }

        public static int GlowWidth(attr.ShaderAttribute att) 
        { 
            return _GetInteger(att, kGlowWidth, 2); 
        }

        public static int HaloWidth(attr.ShaderAttribute att) 
        { 
            return _GetInteger(att, kHaloWidth, 2); 
        }

        /// <summary>
        /// Defaults to 0, unlike the glow and halo widths, which default to 2.
        /// </summary>
        public static int LineWidth(attr.ShaderAttribute att) 
        { 
            return _GetInteger(att, kLineWidth, 0); 
        }

        /// <summary>
        /// The boolean and Guid readers follow the same lookup, shader and exact-type rules as
        /// _GetColor.
        /// </summary>
        private static bool _GetBoolean(attr.ShaderAttribute att, string key, bool def)
        {
            object v;

            if (att.Properties.TryGetValue(key, out v) == false)
            {
                return def;
            }

            if (AttMatches(att) && v != null && v.GetType() == typeof(bool))
            {
                return (bool)v;
            }
            else
            {
                return def;
            }
        }

        private static System.Guid _GetGuid(attr.ShaderAttribute att, string key, System.Guid def)
        {
            object v;

            if (att.Properties.TryGetValue(key, out v) == false)
            {
                return def;
            }

            if (AttMatches(att) && v != null && v.GetType() == typeof(System.Guid))
            {
                return (System.Guid)v;
            }
            else
            {
                return def;
            }
        }

        /// <summary>
        /// Base, glow, halo and lines are on by default; hidden lines and burning visible lines are
        /// off unless a matching attribute sets them.
        /// </summary>
        public static bool UseBase(attr.ShaderAttribute att) 
        { 
            return _GetBoolean(att, kUseBase, true); 
        }

        public static bool UseGlow(attr.ShaderAttribute att) 
        { 
            return _GetBoolean(att, kUseGlow, true); 
        }

        public static bool UseHalo(attr.ShaderAttribute att) 
        { 
            return _GetBoolean(att, kUseHalo, true); 
        }

        public static bool UseHiddenLines(attr.ShaderAttribute att) 
        { 
            return _GetBoolean(att, kUseHiddenLines, false); 
        }

        public static bool UseLines(attr.ShaderAttribute att) 
        { 
            return _GetBoolean(att, kUseLines, true); 
        }

        public static bool BurnVisibleLines(attr.ShaderAttribute att) 
        { 
            return _GetBoolean(att, kBurnVisibleLines, false); 
        }

        /// <summary>
        /// Falls back to Guid.Empty when no matching Guid value is stored.
        /// </summary>
        public static System.Guid ObjectIdClass(attr.ShaderAttribute att)
        {
            return _GetGuid(att, kObjectIdClass, System.Guid.Empty);
        }
        
        #region Shader overrides

        public override Guid UniqueIdentifier
        {
            // Reports the Highlight factory's identifier, which is one of the two that AttMatches
            // accepts.
            get { return Autodesk.Catalyst.Components.Display.Shaders.Highlight.ShaderFactory.kUniqueIdentifier; }
        }

        /// <summary>
        /// Renders in a single pass with no shader flags. The pass and draw hooks below are empty,
        /// so this class adds no drawing of its own.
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

        protected override void OnDraw(Display.Renderer.DisplayListItem item)
        {
        }

        /// <summary>
        /// Declared without override, so calls made through the base Shader type do not reach it.
        /// </summary>
        protected void OnDrawProceduralGeometryItem(Display.Renderer.DisplayListItem item)
        {
        }

        protected override void OnPassEnd()
        {
        }

        protected override void OnDrawEnd()
        {
        }

        #endregion

        /// <summary>
        /// Only forwards the renderer to the base Shader.
        /// </summary>
        public Shader(Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer)
            : base(renderer)
        {
        }
    }
}

/*
 * Stores and reads zebra-effect settings as named entries in a shader attribute's Properties, and
 * provides a shader subclass whose hooks do nothing. Each getter returns the stored value only
 * when the attribute carries the factory's shader identifier and the value's runtime type matches
 * exactly; otherwise it returns a fixed default. Each setter writes only to a matching attribute
 * and does nothing for any other. The shader instance reports the factory identifier, zero passes
 * and no flags.
 */
using System;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Shaders;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Shaders.ZebraEffect
{
    public class Shader : Shaders.Shader
    {
        /// <summary>
        /// Keys under which the settings are kept in ShaderAttribute.Properties.
        /// </summary>
        public const string kType = "ZebraEffect.Type";
        public const string kDensity = "ZebraEffect.Density";
        public const string kDirection = "ZebraEffect.Direction";
        public const string kStrip0Color = "ZebraEffect.Strip0Color";
        public const string kStrip1Color = "ZebraEffect.Strip1Color";
        public const string kHandedness = "ZebraEffect.Handedness";

        /// <summary>
        /// An attribute belongs to this shader when its shader id equals the factory identifier.
        /// </summary>
        private static bool AttMatches(ShaderAttribute att)
        {
            return att.ShaderId == ShaderFactory.kUniqueIdentifier;
        }

        public static string ZebraEffectType(ShaderAttribute att) 
        {
            // The property is read before the match check, so the lookup happens even for
            // attributes that belong to other shaders.
            object v = att.Properties[kType];

            // The default "ZebraSpherical" is returned for an attribute of another shader, a
            // missing value or a value that is not a string.
            if (AttMatches(att) && v != null && v.GetType() == typeof(string))
            {
                return (string)v;
            }

            return "ZebraSpherical";
        }

        public static void ZebraEffectType(ShaderAttribute att, string strZebraEffectType)
        {
            if (AttMatches(att))
            {
                att.Properties[kType] = strZebraEffectType;
            }
        }

        public static float Direction(ShaderAttribute att)
        {
            object v = att.Properties[kDirection];
            // The type test is exact: a value stored as the double 5.0 is not a float, so 0 is
            // returned.
            if (AttMatches(att) && v != null && v.GetType() == typeof(float))
            {
                return (float)v;
            }

            return 0.0f;
        }

        public static void Direction(ShaderAttribute att, float fDirection)
        {
            // A setter called on an attribute of another shader is ignored without any error.
            if (AttMatches(att))
            {
                att.Properties[kDirection] = fDirection;
            }
        }

        public static float Density(ShaderAttribute att) 
        {
            object v = att.Properties[kDensity];
            // A density that is unset or of the wrong type falls back to 20.
            if (AttMatches(att) && v != null && v.GetType() == typeof(float)) 
            {
                return (float)v;
            }

                return 20.0f;
        }

        public static void Density(ShaderAttribute att, float fDensity)
        {
            if (AttMatches(att))
            {
                att.Properties[kDensity] = fDensity;
            }
        }

        public static Color Strip0Color(ShaderAttribute att)
        {
            object v = att.Properties[kStrip0Color];
            // When the colors are unset, the strips default to white and black.
            if (AttMatches(att) && v != null && v.GetType() == typeof(Color))
            {
                return (Color)v;
            }

            return Color.White;
        }

        public static void Strip0Color(ShaderAttribute att, Color clr)
        {
            if (AttMatches(att))
            {
                att.Properties[kStrip0Color] = clr;
            }
        }

        public static Color Strip1Color(ShaderAttribute att)
        {
            object v = att.Properties[kStrip1Color];
            if (AttMatches(att) && v != null && v.GetType() == typeof(Color))
            {
                return (Color)v;
            }

            return Color.Black;
        }

        public static void Strip1Color(ShaderAttribute att, Color clr)
        {
            if (AttMatches(att))
            {
                att.Properties[kStrip1Color] = clr;
            }
        }

        public static int Handedness(ShaderAttribute att)
        {
            object v = att.Properties[kHandedness];
            // Handedness counts only when it is boxed as an int; a missing value or any other type
            // gives 0.
            if (AttMatches(att) && v != null && v.GetType() == typeof(int))
            {
                return (int)v;
            }

            return 0;
        }

        public static void Handedness(ShaderAttribute att, int intHandedness)
        {
            if (AttMatches(att))
            {
                att.Properties[kHandedness] = intHandedness;
            }
        }

        override public Guid UniqueIdentifier
        {
            get
            {
                return ShaderFactory.kUniqueIdentifier;
            }
        }

        override public uint NumberOfPasses
        {
            get
            {
                // The shader reports zero passes and no flags, and all of its hooks below are
                // empty.
                return 0;
            }
        }
        override public ShaderFlags Flags
        {
            get
            {
                return ShaderFlags.None;
                }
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

        protected override void OnDraw(DisplayListItem item)
        {
        }

        protected override void OnPassEnd()
        {
        }

        protected override void OnDrawEnd()
        {
        }

        public Shader(Autodesk.Catalyst.Components.Display.Renderer.Renderer r) : base(r)
        {
        }
    }
}

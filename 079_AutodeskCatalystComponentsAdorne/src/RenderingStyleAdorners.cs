/*
 * Applies a rendering style to an adorned object as a set of display attributes.
 * RenderingStyleAdorner builds that set through the overridable GetStyleAttributes and caches it.
 * OnBegin adds each cached attribute to the adorned object, and OnEnd removes the same instances.
 * The hidden-lines, zebra and technical illustration subclasses each supply their own shader
 * attribute set. Because the cache is never cleared, settings such as WireframeStyle, Direction or
 * Density take effect only if they are changed before the set is first built.
 */
namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
    using Autodesk.Catalyst.Components.Adorners.Services;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Framework.Objects;

    public abstract class RenderingStyleAdorner : GraphicalAdorner
    {
        /// <summary>
        /// Built on first use, by either the Attributes getter or OnBegin, and then kept for the
        /// adorner's lifetime.
        /// </summary>
        private Attributes mAttributes;

        public RenderingStyleAdorner(PathedObject adornedObject)
            : base(adornedObject)
        {
        }

        public Attributes Attributes
        {
            get
            {
                if (mAttributes == null)
                {
                    mAttributes = GetStyleAttributes();
                }

                return mAttributes;
            }
        }

        protected override void OnBegin(Framework.Objects.Adorners adorners)
        {
            if (mAttributes == null)
            {
                mAttributes = GetStyleAttributes();
            }

            // An override may return null; in that case OnBegin adds nothing and OnEnd removes
            // nothing.
            if (mAttributes != null)
            {
                foreach (Attribute a in mAttributes)
                {
                    AddAttribute(a);
                }
            }
        }

        /// <summary>
        /// Removes the cached instances, which are the same objects that OnBegin added.
        /// </summary>
        protected override void OnEnd(Framework.Objects.Adorners adorners)
        {
            if (mAttributes != null)
            {
                foreach (Attribute a in mAttributes)
                {
                    RemoveAttribute(a);
                }
            }
        }

        /// <summary>
        /// The default set holds two DisabledAttribute entries built from the values 164 and 168.
        /// The subclasses here override this method without calling it, so their sets carry neither
        /// entry.
        /// </summary>
        protected virtual Attributes GetStyleAttributes()
        {
            Attributes a = new Attributes();
            DisabledAttribute d = new DisabledAttribute((byte)164);
            a.Add(d);
            d = new DisabledAttribute((byte)168);
            a.Add(d);
            return a;
        }

        /// <summary>
        /// Forwards to Attributes.SetVisibility with the values 164 and 8. The value 164 is also
        /// used for the first default DisabledAttribute and for the ClientId of the hidden-lines
        /// line attribute.
        /// </summary>
        protected void SetEdgeVisibility(Attributes attributes, bool bShowEdges)
        {
            attributes.SetVisibility(bShowEdges, (byte)164, (ushort)8);
        }
    }

    public class RenderingStyleAdornerHiddenLines : RenderingStyleAdorner
    {
        public enum WireframeOptions : byte
        {
            WireframeModelEdges = 0x00,
            WireframeHiddenLines = 0x01,
            WireframeVisibleLinesOnly = 0x02,
            GrayWireframeModelEdges = 0x03
        }

        /// <summary>
        /// The default style is WireframeModelEdges (0). It is read only when the attribute set is
        /// built.
        /// </summary>
        private WireframeOptions mWireframeStyle = WireframeOptions.WireframeModelEdges;

        public RenderingStyleAdornerHiddenLines(PathedObject adornedObject)
            : base(adornedObject)
        {
        }

        protected override Attributes GetStyleAttributes()
        {
            Attributes attributes = new Attributes();
            ShaderAttribute shaderAttribute = new ShaderAttribute(Display.Shaders.HiddenLines.ShaderFactory.kUniqueIdentifier);
            // This is true for WireframeHiddenLines, for WireframeModelEdges (the byte 0 test) and
            // for GrayWireframeModelEdges. Only WireframeVisibleLinesOnly sets Lines.Hidden to
            // false.
            shaderAttribute.Properties["Lines.Hidden"] = mWireframeStyle == WireframeOptions.WireframeHiddenLines || (byte)mWireframeStyle == 0 || mWireframeStyle == WireframeOptions.GrayWireframeModelEdges;
            shaderAttribute.Properties["Lines.DashStyle"] = Autodesk.Catalyst.Components.Display.Common.LineAppearance.DashLineStyle.Solid;
            // Hidden lines get black at alpha 51 of 255, about 20 percent opacity. The gray style
            // gets DarkGray, and the other two styles get opaque black.
            if (mWireframeStyle == WireframeOptions.WireframeHiddenLines)
            {
                shaderAttribute.Properties["Lines.Color"] = System.Drawing.Color.FromArgb(51, 0, 0, 0);
            }
            else if (mWireframeStyle == WireframeOptions.GrayWireframeModelEdges)
            {
                shaderAttribute.Properties["Lines.Color"] = System.Drawing.Color.DarkGray;
            }
            else
            {
                shaderAttribute.Properties["Lines.Color"] = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            }

            if (mWireframeStyle == WireframeOptions.GrayWireframeModelEdges)
            {
                shaderAttribute.Properties["Lines.VisibleColor"] = System.Drawing.Color.DarkGray;
            }
            else
            {
                shaderAttribute.Properties["Lines.VisibleColor"] = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            }

            attributes.Add(shaderAttribute);
            //We must have a base line definition made
            NodePath p;
            // The storage provider for the base line appearance is taken from the adorned object's
            // scene node, read as a Group, so this lookup runs whenever the set is built.
            Node node = GetNodeAndPathForAdornedObject(out p);
            Group parentGroup = node as Group;
            Autodesk.Catalyst.Components.Display.Common.LineAppearance line = new Autodesk.Catalyst.Components.Display.Common.LineAppearance(parentGroup._StorageProvider);
            if (mWireframeStyle == WireframeOptions.GrayWireframeModelEdges)
            {
                line.Color = System.Drawing.Color.DarkGray;
            }
            else
            {
                line.Color = System.Drawing.Color.Black;
            }

            // The line has a weight of 1.0 measured in pixels and a smooth style.
            line.Weight = 1.0f;
            line.Style = Autodesk.Catalyst.Components.Display.Common.LineAppearance.LineStyle.Smooth;
            line.Space = Autodesk.Catalyst.Components.Display.Common.LineAppearance.WeightSpace.InPixels;
            LineAppearanceAttribute la = new LineAppearanceAttribute(line);
            // Priority is 16, and the ClientId of 164 matches the value used by the base defaults
            // and by SetEdgeVisibility.
            la.Priority = 16;
            la.ClientId = 164;
            attributes.Add(la);
            return attributes;
        }

        public WireframeOptions WireframeStyle
        {
            get { return mWireframeStyle; }
            set { mWireframeStyle = value; }
        }
    }

    public class RenderingStyleAdornerZebraEffect : RenderingStyleAdorner
    {
        /// <summary>
        /// These defaults, direction 0 and density 40, are copied into the zebra shader properties
        /// when the set is built.
        /// </summary>
        private float mDirection = 0.0f;
        private float mDensity = 40.0f;

        public RenderingStyleAdornerZebraEffect(PathedObject adornedObject)
            : base(adornedObject)
        {
        }

        protected override Attributes GetStyleAttributes()
        {
            Attributes attributes = new Attributes();
            ShaderAttribute shaderAttribute = new ShaderAttribute(Display.Shaders.ZebraEffect.ShaderFactory.kUniqueIdentifier);
            // The type, both strip colors and the handedness are written as constants. Only
            // Direction and Density come from this adorner's settings.
            shaderAttribute.Properties["ZebraEffect.Type"] = "ZebraSpherical";
            shaderAttribute.Properties["ZebraEffect.Direction"] = mDirection;
            shaderAttribute.Properties["ZebraEffect.Density"] = mDensity;
            shaderAttribute.Properties["ZebraEffect.Strip0Color"] = System.Drawing.Color.White;
            shaderAttribute.Properties["ZebraEffect.Strip1Color"] = System.Drawing.Color.Black;
            shaderAttribute.Properties["ZebraEffect.Handedness"] = 0;
            // Priority is 255 here, against 16 on the hidden-lines line appearance attribute.
            shaderAttribute.Priority = 255;
            attributes.Add(shaderAttribute);
            return attributes;
        }

        public string ZebraEffectType { get; set; }

        public float Direction
        {
            get { return mDirection; }
            set { mDirection = value; }
        }

        public float Density
        {
            get { return mDensity; }
            set { mDensity = value; }
        }

        public System.Drawing.Color Strip0Color { get; set; }

        public System.Drawing.Color Strip1Color { get; set; }

        public int Handedness { get; set; }
    }

    public class RenderingStyleAdornerTechnicalIllustration : RenderingStyleAdorner
    {
        public RenderingStyleAdornerTechnicalIllustration(PathedObject adornedObject)
            : base(adornedObject)
        {
        }

        /// <summary>
        /// Holds a single technical illustration shader attribute, with no properties set and none
        /// of the base defaults.
        /// </summary>
        protected override Attributes GetStyleAttributes()
        {
            Attributes attributes = new Attributes();
            ShaderAttribute shaderAttribute = new ShaderAttribute(Display.Shaders.Illustration.ShaderFactory.kUniqueIdentifier);
            attributes.Add(shaderAttribute);
            return attributes;
        }
    }
}

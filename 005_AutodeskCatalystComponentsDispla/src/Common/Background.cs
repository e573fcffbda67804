using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// Background object representing a solid color.
    /// </summary>
    public class SolidBackground : StorageObject, ISolidBackground
    {
        /// <summary>
        /// Background color.
        /// </summary>
        private Color mColor = Color.White;

        /// <summary>
        /// Constructor
        /// </summary>
        public SolidBackground(IRegisteredTypeActivationContext context) : base(context)
        {}

        /// <summary>
        /// Constructor
        /// </summary>
        public SolidBackground(IStorageProvider provider, Color clr) : base(provider)
        {
            mColor = clr;
        }
 
        /// <summary>
        /// The background color.
        /// </summary>
        /// <remarks>
        /// The default color is white.
        /// </remarks>
        public Color Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        /// <summary>
        /// Save the storage object using the provided storage context.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveColor("Color", mColor);
        }

        /// <summary>
        /// Load the storage object using the provided storage context.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            // Only version 0 data is read; any other version leaves the colour at its current
            // value.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.LoadColor("Color", out mColor);
            }
        }

        /// <summary>
        /// Accept method for implementing the visitor pattern.
        /// </summary>
        public void Accept(IBackgroundVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Returns true if the supplied background is equivalent to this background.
        /// </summary>
        public bool IsEqualTo(IBackground backGround)
        {
            SolidBackground solidBackGround = backGround as SolidBackground;
            if (solidBackGround != null)
            {
                // Compared by ARGB value, so a named colour equals its unnamed ARGB twin.
                return Color.ToArgb() == solidBackGround.Color.ToArgb();
            }
            return false;
        }
    }

    
    /// <summary>
    /// Background object representing a gradient.
    /// </summary>
    public class GradientBackground : StorageObject, IGradientBackground
    {
        /// <summary>
        /// Background top color.
        /// </summary>
        private Color mColorTop = Color.FromArgb(180, 187, 197);

        /// <summary>
        /// Background bottom color.
        /// </summary>
        private Color mColorBottom = Color.FromArgb(224, 232, 232);

        /// <summary>
        /// Constructor
        /// </summary>
        public GradientBackground(IStorageProvider provider) : base(provider)
        {}

        /// <summary>
        /// Constructor
        /// </summary>
        public GradientBackground(IRegisteredTypeActivationContext context) : base(context)
        {}

        /// <summary>
        /// Constructor
        /// </summary>
        public GradientBackground(IStorageProvider provider, Color clrTop, Color clrBottom) : base(provider)
        {
            mColorTop = clrTop;
            mColorBottom = clrBottom;
        }

        /// <summary>
        /// The top color of the gradient.
        /// </summary>
        /// <remarks>
        /// The default top color is Color.FromArgb(180, 187, 197).
        /// </remarks>
        public Color ColorTop
        {
            get { return mColorTop; }
            set { mColorTop = value; }
        }

        /// <summary>
        /// The bottom color of the gradient.
        /// </summary>
        /// <remarks>
        /// The default bottom color is Color.FromArgb(224, 232, 232).
        /// </remarks>
        public Color ColorBottom
        {
            get { return mColorBottom; }
            set { mColorBottom = value; }
        }

        /// <summary>
        /// Save the storage object using the provided storage context.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveColor("ColorTop", mColorTop);
            context.CurrentStream.SaveColor("ColorBottom", mColorBottom);
        }

        /// <summary>
        /// Load the storage object using the provided storage context.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            // Both colours are loaded only for version 0; other versions keep the defaults.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.LoadColor("ColorTop", out mColorTop);
                context.CurrentStream.LoadColor("ColorBottom", out mColorBottom);
            }
        }

        /// <summary>
        /// Accept method for implementing the visitor pattern.
        /// </summary>
        public void Accept(IBackgroundVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Returns true if the supplied background is equivalent to this background.
        /// </summary>
        public bool IsEqualTo(IBackground backGround)
        {
            GradientBackground gradientBackGround = backGround as GradientBackground;
            if (gradientBackGround != null)
            {
                // Both ends must match by ARGB; a solid background is never equal to a gradient.
                return
                    (ColorTop.ToArgb() == gradientBackGround.ColorTop.ToArgb()) &&
                    (ColorBottom.ToArgb() == gradientBackGround.ColorBottom.ToArgb());
            }
            return false;
        }
    }
}

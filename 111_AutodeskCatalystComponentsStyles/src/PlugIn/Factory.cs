using System;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Style;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Styles.Objects.CommonStyle;
using Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles;

namespace Autodesk.Catalyst.Components.Styles.PlugIn
{
    /// <summary>
    /// A class that implements the RegisteredTypeFactory to create the 
    /// specified style objects for the input argument.
    /// </summary>
    public class Factory : RegisteredTypeFactory
    {
        #region fields

        /// <summary>
        /// The instace of Factory.
        /// </summary>
        public static Factory Instance = new Factory();

        /// <summary>
        /// The registered type of linestype.
        /// </summary>
        private const uint kLineStyle = 1;

        /// <summary>
        /// The registered type of arrowstype.
        /// </summary>
        private const uint kArrowStyle = 2;

        /// <summary>
        /// The registered type of textstype.
        /// </summary>
        private const uint kTextStyle = 3;

        /// <summary>
        /// The registered type of fillstype.
        /// </summary>
        private const uint kFillStyle = 4;

        /// <summary>
        /// The registered type of style.
        /// </summary>
        private const uint kStyle = 5;

        /// <summary>
        /// The registered type of SmoothShadedStyle.
        /// </summary>
        private const uint kSmoothShadedStyle = 6;

        /// <summary>
        /// The registered type of BasicIllustrationStyle.
        /// </summary>
        private const uint kBasicIllustrationStyle = 7;

        /// <summary>
        /// The registered type of SimplifiedIllustrationStyle.
        /// </summary>
        private const uint kSimplifiedIllustrationStyle = 8;

        /// <summary>
        /// The registered type of PosterizedIllustrationStyle.
        /// </summary>
        private const uint kPosterizedIllustrationStyle = 9;

        /// <summary>
        /// The registered type of ColorBlend.
        /// </summary>
        private const uint kColorBlendStyle = 10;

        /// <summary>
        /// The RegisteredTypes instance.
        /// </summary>
        private RegisteredTypes mRegisteredTypes;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        public override Guid UniqueIdentifier
        {
            // The factory reports the default factory identifier from the global list.
            get { return Globals.RegisteredTypeFactories.Default; }
        }

        /// <summary>
        /// Gets the RegisteredTypes instance.
        /// </summary>
        public override RegisteredTypes RegisteredTypes
        {
            get { return mRegisteredTypes; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// The constructor of Factory class.
        /// </summary>
        public Factory()
        {
            mRegisteredTypes = new RegisteredTypes();
            // Each type is tied to a local identifier that Create switches on. A new type needs
            // both a Register call and a case in Create, using the same constant.
            mRegisteredTypes.Register(this, typeof(LineStyle), 0x0,
                Globals.RegisteredTypes.LineStyle, kLineStyle);
            mRegisteredTypes.Register(this, typeof(ArrowStyle), 0x0,
                Globals.RegisteredTypes.ArrowStyle, kArrowStyle);
            mRegisteredTypes.Register(this, typeof(TextStyle), 0x0,
                Globals.RegisteredTypes.TextStyle, kTextStyle);
            mRegisteredTypes.Register(this, typeof(FillStyle), 0x0,
                Globals.RegisteredTypes.FillStyle, kFillStyle);
            // Style is registered, but Create has no kStyle case, so activating it returns null.
            mRegisteredTypes.Register(this, typeof(Style), 0x0,
                Globals.RegisteredTypes.Style, kStyle);
            mRegisteredTypes.Register(this, typeof(SmoothShadedStyle), 0x0,
                Globals.RegisteredTypes.SmoothShadedStyle, kSmoothShadedStyle);
            mRegisteredTypes.Register(this, typeof(BasicIllustrationStyle), 0x0,
                Globals.RegisteredTypes.BasicIllustrationStyle, kBasicIllustrationStyle);
            mRegisteredTypes.Register(this, typeof(SimplifiedIllustrationStyle), 0x0,
                Globals.RegisteredTypes.SimplifiedIllustrationStyle, kSimplifiedIllustrationStyle);
            mRegisteredTypes.Register(this, typeof(PosterizedIllustrationStyle), 0x0,
                Globals.RegisteredTypes.PosterizedIllustrationStyle, kPosterizedIllustrationStyle);
            mRegisteredTypes.Register(this, typeof(ColorBlend), 0x00,
                Globals.RegisteredTypes.ColorBlend, kColorBlendStyle);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method used to create a specified registered type defined by this factory
        /// </summary>
        /// <param name="registeredType">The registered type need be created</param>
        /// <param name="context">The IRegisteredTypeActivationContext instance</param>
        /// <returns>The created object</returns>
        public override object Create(RegisteredType registeredType,
            IRegisteredTypeActivationContext context)
        {
            // The switch compares against the local identifier given at registration, not the
            // global registered type.
            switch (registeredType.FactoryTypeIdentifier)
            {
                case kLineStyle:
                    return new LineStyle(context);

                case kArrowStyle:
                    return new ArrowStyle(context);

                case kTextStyle:
                    return new TextStyle(context);

                case kFillStyle:
                    return new FillStyle(context);

                case kSmoothShadedStyle:
                    return new SmoothShadedStyle(context);

                case kBasicIllustrationStyle:
                    return new BasicIllustrationStyle(context);

                case kSimplifiedIllustrationStyle:
                    return new SimplifiedIllustrationStyle(context);

                case kPosterizedIllustrationStyle:
                    return new PosterizedIllustrationStyle(context);

                case kColorBlendStyle:
                    return new ColorBlend(context);

                default:
                    // Identifiers this factory does not handle, including kStyle, yield null
                    // rather than an exception.
                    return null;
            }
        }

        #endregion
    }
}

/*
 * Registers the dimension plug-in's storable types and creates instances of them on request. The
 * constructor lists ten types, each with a global registered-type identifier from Globals and a
 * private factory identifier from 1 to 10. Create later switches on that factory identifier to
 * construct the matching class with the activation context. Only six of the ten identifiers have a
 * case in Create.
 */
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Dimensions.Objects.FakeMoniker;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Styles.Objects.CommonStyle;
using System;

namespace Autodesk.Catalyst.Components.Dimensions.PlugIn
{
    public class Factory : RegisteredTypeFactory
    {
        public Factory()
        {
            mRegisteredTypes = new RegisteredTypes();

            // Each registration links the .NET type, the global identifier and the factory
            // identifier. The factory identifier is the value Create receives back through
            // FactoryTypeIdentifier.
            mRegisteredTypes.Register(this, typeof(DimensionLinear), 0ul, Globals.RegisteredTypes.DimensionLinear, kDimensionLinear);
            mRegisteredTypes.Register(this, typeof(DimensionLinearEdge), 0ul, Globals.RegisteredTypes.DimensionLinearEdge, kDimensionLinearEdge);
            mRegisteredTypes.Register(this, typeof(DimensionLinearPoints), 1ul, Globals.RegisteredTypes.DimensionLinearPoints, kDimensionLinearPoints);
            mRegisteredTypes.Register(this, typeof(DimensionLinearVertices), 0ul, Globals.RegisteredTypes.DimensionLinearVertices, kDimensionLinearVertices);
            mRegisteredTypes.Register(this, typeof(DimensionRadial), 0ul, Globals.RegisteredTypes.DimensionRadial, kDimensionRadial);
            mRegisteredTypes.Register(this, typeof(DimensionRadialCircleArc), 0ul, Globals.RegisteredTypes.DimensionRadialCircleArc, kDimensionRadialCircleArc);
            mRegisteredTypes.Register(this, typeof(MonikerForPoint3d), 0ul, Globals.RegisteredTypes.MonikerForPoint3d, kMonikerForPoint3d);
            mRegisteredTypes.Register(this, typeof(DimensionBase), 0ul, Globals.RegisteredTypes.DimensionBase, kDimensionBase);
            mRegisteredTypes.Register(this, typeof(DimensionStyle), 0ul, Globals.RegisteredTypes.DimensionStyle, kDimensionStyle);
            mRegisteredTypes.Register(this, typeof(Moniker), 0ul, Globals.RegisteredTypes.Moniker, kMoniker);
        }

        /// <summary>
        /// Shared factory, created when the class is initialised. The constants the constructor
        /// uses are compile-time values, so their position after this field does not affect it.
        /// </summary>
        public static Factory Instance = new Factory();

        /// <summary>
        /// Factory identifiers; each must stay unique and match both its Register call and its case
        /// in Create.
        /// </summary>
        private const uint kDimensionLinear = 1;
        private const uint kDimensionLinearEdge = 2;
        private const uint kDimensionLinearPoints = 3;
        private const uint kDimensionLinearVertices = 4;
        private const uint kDimensionRadial = 5;
        private const uint kDimensionRadialCircleArc = 6;
        private const uint kMonikerForPoint3d = 7;
        private const uint kDimensionBase = 8;
        private const uint kDimensionStyle = 9;
        private const uint kMoniker = 10;

        private RegisteredTypes mRegisteredTypes;
        /// <summary>
        /// Identifies this factory by the default factory GUID from Globals.
        /// </summary>
        public override Guid UniqueIdentifier
        {
            get
            {
                return Globals.RegisteredTypeFactories.Default;
            }
        }

        public override RegisteredTypes RegisteredTypes
        {
            get
            {
                return mRegisteredTypes;
            }
        }

        /// <summary>
        /// Maps a factory identifier to a constructor that takes the activation context.
        /// Identifiers 1, 5, 8 and 10 (DimensionLinear, DimensionRadial, DimensionBase and
        /// Moniker), and any unknown value, fall through to null.
        /// </summary>
        public override object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context)
        {
            switch (registeredType.FactoryTypeIdentifier)
            {
                case kDimensionLinearEdge:
                    {
                        return new DimensionLinearEdge(context);
                    }
                case kDimensionLinearPoints:
                    {
                        return new DimensionLinearPoints(context);
                    }
                case kDimensionLinearVertices:
                    {
                        return new DimensionLinearVertices(context);
                    }
                case kDimensionRadialCircleArc:
                    {
                        return new DimensionRadialCircleArc(context);
                    }
                case kMonikerForPoint3d:
                    {
                        return new MonikerForPoint3d(context);
                    }
                case kDimensionStyle:
                    {
                        return new DimensionStyle(context);
                    }
            }

            return null;
        }
    }
}

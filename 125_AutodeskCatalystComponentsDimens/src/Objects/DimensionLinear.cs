/*
 * Turns a pair of abstract endpoints into a measured length. Value is the distance between Point1
 * and Point2, the screen anchor is their midpoint, and the name is the resource length label
 * followed by the displayed text. Subclasses supply the endpoints, and storage nests the
 * DimensionBase data under a "DimensionBase" scope.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Dimensions.Graphics;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;
using Autodesk.Catalyst.Components.Dimensions.Properties;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.Dimensions.Objects
{
    public abstract class DimensionLinear : DimensionBase, IDisplayNode
    {
        #region Constructor

        public DimensionLinear( IRegisteredTypeActivationContext context )
            : base( context )
        {
        }

        public DimensionLinear( ComponentDefinition componentDefinition )
            : base( componentDefinition )
        {
        }

        #endregion

        #region Public Properties

        public abstract Point3d Point1
        {
            get;
        }

        public abstract Point3d Point2
        {
            get;
        }

        public override double Value
        {
            get
            {
                // Euclidean distance, so it is never negative here; for (0,0,0) and (3,4,0) it is
                // 5.
                return ( Point2 - Point1 ).length();
            }
        }

        public override Point3d ScreenPositioningPoint
        {
            get
            {
                // Midpoint reached by adding half the difference vector to Point1: (2,0,0) and
                // (6,4,0) give (4,2,0).
                return Point1 + 0.5 * ( Point2 - Point1 );
            }
        }

        public override string Name
        {
            get
            {
                // Concatenated with no separator, so any spacing has to come from the resource
                // string.
                return Resources.LengthName + base.Text.DisplayText;
            }
        }

        #endregion

        #region Public Methods

        public override void Save( IStorageContext context )
        {
            context.CurrentStream.PushBase( "DimensionBase" );
            base.Save( context );
            context.CurrentStream.PopBase();
        }

        public override void Load( IStorageContext context )
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            // Stored versions other than Initial read nothing, including the base data.
            if ( (ulong)PlugIn.Globals.RegisteredTypeVersions.DimensionLinear.Initial == version )
            {
                context.CurrentStream.PushBase( "DimensionBase" );
                base.Load( context );
                context.CurrentStream.PopBase();
            }
        }

        #endregion

        #region IDisplayNode Members

        public override IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get
            {
                // Shared singleton factory; every linear dimension that does not override this
                // draws with the same instance.
                return LinearDimensionGraphicsFactory.Instance;
            }
        }

        #endregion
    }
}

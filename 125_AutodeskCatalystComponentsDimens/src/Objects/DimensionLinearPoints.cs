/*
 * Measures the distance between two points, each wrapped in a MonikerForPoint3d that holds an
 * intended point and a WorldPoint evaluated from it. A moniker's change event re-evaluates only
 * that moniker. SetPoints updates both intents, re-evaluates them, centres the text between them
 * and optionally redraws. An optional positive direction turns Value into a signed length. Storage
 * writes the two monikers and then the direction packed into a third point moniker; Load reads the
 * direction only for non-Initial versions and re-attaches the change handlers after either branch.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Dimensions.Graphics;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;
using Autodesk.Catalyst.Components.Dimensions.Objects.FakeMoniker;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.Dimensions.Objects
{
    public class DimensionLinearPoints : DimensionLinear
    {
        MonikerForPoint3d mMonikerForPoint3d1;
        MonikerForPoint3d mMonikerForPoint3d2;
        /// <summary>
        /// A zero vector means the length is unsigned; Value tests for it with the default
        /// tolerance.
        /// </summary>
        private Vector3d mPositiveDirection = Vector3d.kZeroVec;

        #region Constructor

        public DimensionLinearPoints( IRegisteredTypeActivationContext context )
            : base( context )
        {
        }

        /// <summary>
        ///   Constructs a dimension when the two points supplied
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public DimensionLinearPoints( ComponentDefinition componentDefinition, Point3d p1, Point3d p2 )
            : base( componentDefinition )
        {
            mMonikerForPoint3d1 = new MonikerForPoint3d( componentDefinition._StorageProvider, p1 );
            mMonikerForPoint3d2 = new MonikerForPoint3d( componentDefinition._StorageProvider, p2 );

            // Subscribing here covers newly built dimensions; objects created through the
            // activation context get their handlers in Load instead.
            mMonikerForPoint3d1.OnChange += new Moniker.ChangeHandle( mPoint1_OnChange );
            mMonikerForPoint3d2.OnChange += new Moniker.ChangeHandle( mPoint2_OnChange );
        }

        public DimensionLinearPoints( ComponentDefinition componentDefinition, MonikerForPoint3d monikerForPoint3d1, MonikerForPoint3d monikerForPoint3d2)
            : base( componentDefinition )
        {
            mMonikerForPoint3d1 = monikerForPoint3d1;
            mMonikerForPoint3d2 = monikerForPoint3d2;

            mMonikerForPoint3d1.OnChange += new Moniker.ChangeHandle( mPoint1_OnChange );
            mMonikerForPoint3d2.OnChange += new Moniker.ChangeHandle( mPoint2_OnChange );
        }

        /// <summary>
        /// Re-evaluates only the moniker that raised the change; graphics are not refreshed here.
        /// </summary>
        void mPoint1_OnChange()
        {
            mMonikerForPoint3d1.Evaulate();
        }

        void mPoint2_OnChange()
        {
            mMonikerForPoint3d2.Evaulate();
        }

        #endregion

        #region Public Properties

        public override Point3d Point1
        {
            get
            {
                return mMonikerForPoint3d1.WorldPoint;
            }
        }

        public override Point3d Point2
        {
            get
            {
                return mMonikerForPoint3d2.WorldPoint;
            }
        }

        public void SetPoints(Point3d p1, Point3d p2)
        {
            // Each intent is evaluated right after it is set, so WorldPoint matches the new point
            // before the graphics are rebuilt.
            mMonikerForPoint3d1.Intent = p1;
            mMonikerForPoint3d1.Evaulate();

            mMonikerForPoint3d2.Intent = p2;
            mMonikerForPoint3d2.Evaulate();

            // Text goes to the midpoint of the requested points: (0,0,0) and (4,2,0) give (2,1,0).
            Vector3d centerPosition = ( p2 - p1 ) * 0.5;
            Text.Position = p1 + centerPosition;
            UpdateGraphics();
        }

        /// <summary>
        /// Same steps as the overload above, but passing false skips UpdateGraphics, leaving the
        /// redraw to the caller.
        /// </summary>
        public void SetPoints(Point3d p1, Point3d p2, bool updateGraphics)
        {
            mMonikerForPoint3d1.Intent = p1;
            mMonikerForPoint3d1.Evaulate();

            mMonikerForPoint3d2.Intent = p2;
            mMonikerForPoint3d2.Evaulate();

            Vector3d centerPosition = ( p2 - p1 ) * 0.5;
            Text.Position = p1 + centerPosition;

            if (updateGraphics)
            {
                UpdateGraphics();
            }
        }

        /// <summary>
        /// Any vector is accepted and only its direction matters to Value; passing a zero vector
        /// switches the sign off again.
        /// </summary>
        public void PositiveDirection(Vector3d positiveVector)
        {
            mPositiveDirection = positiveVector;
        }

        public override double Value
        {
            get
            {
                if (mPositiveDirection.isEqualTo(Vector3d.kZeroVec, Tol.defaultTol))
                {
                    return base.Value;
                }
                else
                {
                    //should be Point3d - Point3d
                    Vector3d xform = Point1 - Point2;
                    double value = base.Value;

                    // The sign comes from Point1 minus Point2. With Point1 (5,0,0), Point2 (0,0,0)
                    // and direction (1,0,0) the difference is codirectional and Value is 5; with
                    // direction (-1,0,0) it is -5. Any direction not codirectional within
                    // tolerance, such as (0,1,0), also gives the negative length.
                    if (!xform.isCodirectionalTo(mPositiveDirection, Tol.defaultTol))
                    {
                        return -value;
                    }
                    else
                    {
                        return value;
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        public override void Save( IStorageContext context )
        {
            context.CurrentStream.PushBase( "DimensionLinear" );
            base.Save( context );
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveStorageObject( "mPoint1", mMonikerForPoint3d1 );
            context.CurrentStream.SaveStorageObject( "mPoint2", mMonikerForPoint3d2 );

            // The direction is always written, even when zero, as the x, y and z of a point
            // moniker; Load rebuilds the vector from that moniker's WorldPoint.
            Point3d xform = new Point3d(mPositiveDirection.x, mPositiveDirection.y, mPositiveDirection.z);
            context.CurrentStream.SaveStorageObject( "mPositiveDirection", new MonikerForPoint3d(this.ComponentDefinition._StorageProvider, xform));
        }

        public override void Load( IStorageContext context )
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            // Initial data has no direction entry, so mPositiveDirection keeps its zero default
            // and Value stays unsigned.
            if ((ulong) PlugIn.Globals.RegisteredTypeVersions.DimensionLinearPoints.Initial == version )
            {
                context.CurrentStream.PushBase("DimensionLinear");
                base.Load( context );
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadStorageObject( "mPoint1", out mMonikerForPoint3d1 );
                context.CurrentStream.LoadStorageObject( "mPoint2", out mMonikerForPoint3d2 );
            }
            else
            {
                //Current
                context.CurrentStream.PushBase( "DimensionLinear" );
                // Every version other than Initial is read in this layout, with the extra
                // "mPositiveDirection" entry.
                base.Load( context );
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadStorageObject( "mPoint1", out mMonikerForPoint3d1 );
                context.CurrentStream.LoadStorageObject( "mPoint2", out mMonikerForPoint3d2 );

                MonikerForPoint3d xform;
                context.CurrentStream.LoadStorageObject("mPositiveDirection", out xform);
                Point3d pt = xform.WorldPoint;
                mPositiveDirection = new Vector3d(pt.x, pt.y, pt.z);
            }

            // Handlers are attached here for both branches, because the activation-context
            // constructor subscribes to nothing.
            mMonikerForPoint3d1.OnChange += new Moniker.ChangeHandle( mPoint1_OnChange );
            mMonikerForPoint3d2.OnChange += new Moniker.ChangeHandle( mPoint2_OnChange );
        }

        #endregion
    }
}

using System;

using System.Drawing;

using Autodesk.Catalyst.Components.Core.BoundingGeometry;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Events;
using Autodesk.Catalyst.Components.Display.PlugIn;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// Camera state for rendering: eye, target, up, view extents in world units, clip distances and
    /// raster size. Setters that change anything mark the view dirty, which drops the cached
    /// frustum and may raise the orientation-dirty notification.
    /// </summary>
    [TypeGuid("301684AE-43AA-4ee6-8C4D-65D7CC5CF149")]
    public class View : Referenced, IVisitable, IView
    {
        /// <summary>
        /// View projection modes
        /// </summary>
        public enum ProjectionMode 
        { 
            /// <summary>
            /// View is projected as if located at a finite distance from the thing it's viewing.
            /// </summary>
            Perspective, 
            
            /// <summary>
            /// View is projected as if located infinitely far from the thing it's viewing.
            /// </summary>
            Orthographic 
        };

        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="context"></param>
        [Obsolete( "Use the constructor that takes an IStorageProvider" )]
        public View( IRegisteredTypeActivationContext context )
            : base( context )
        {
        }

        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="provider"></param>
        public View( IStorageProvider provider ) : base( provider )
        {
        }

        /// <summary>
        /// A perspective near clip is never allowed below a thousandth of the far clip, e.g. far
        /// 1000 gives a minimum near of 1. Too small a near/far ratio wastes depth precision.
        /// </summary>
        const double PerspectiveMinNearClipFactor = 1e-3;

        ProjectionMode meProjection = ProjectionMode.Perspective;
        
        /// <summary>
        /// True when original and updated lie in the same direction from the pivot, within the
        /// default tolerance.
        /// </summary>
        bool pointsRetainOrientation( Point3d pivot, Point3d original, Point3d updated )
        {
            // we want to see if the points being pivoted around stay on the same side of the pivot
            Vector3d orig = pivot - original;
            Vector3d resu = pivot - updated;
            return orig.isCodirectionalTo( resu, Tol.defaultTol );
        }
        
        /// <summary>
        /// Perspective changes always count as disturbing. In orthographic mode, a move that keeps
        /// position and target on the same sides of each other leaves the projected image
        /// unchanged, so it is not reported as an orientation change.
        /// </summary>
        bool orientationChangeDisturbsScreen( Point3d newPos, Point3d newTarget )
        {
            // By default if the pos and target aren't between us, changes to orientation do not disturb
            // This makes navigation a little more flexible.
            bool disturbs = true;
            // If not orthographic, always disturb.
            // Even if orientation doesn't disturb screen does not mean pivot won't disturb
            // screen.
            if ( ProjectionMode.Orthographic == Projection ) {
                // changing the pos repositions view, so we are testing the target against the orientation
                // and pos against the target
                disturbs = !pointsRetainOrientation( mptTarget, mptPosition, newPos ) ||
                    !pointsRetainOrientation( mptPosition, mptTarget, newTarget );
            }
            return disturbs;
        }

        Point3d mptPosition = new Point3d( 0.0, 0.0, 1.0 );
        /// <summary>
        /// Position is where the eye is looking from
        /// </summary>
        public Point3d Position {
            get {
                return mptPosition;
            }
            set {
                if ( !mptPosition.isEqualTo( value, Tol.defaultTol ) ) {
                    // This must be evaluated before the field is overwritten, because it compares
                    // the old position with the new one.
                    bool disturbed = orientationChangeDisturbsScreen( value, mptTarget );
                    mptPosition = value;
                    SetDirty( disturbed );
                }
            }
        }

        Point3d mptTarget = new Point3d( 0.0, 0.0, 0.0 );
        /// <summary>
        /// Target is the point in the view the eye is viewing
        /// </summary>
        public Point3d Target {
            get {
                return mptTarget;
            }
            set {
                if ( !mptTarget.isEqualTo( value, Tol.defaultTol ) ) {
                    // This must run before the assignment, since the comparison needs the old
                    // target.
                    bool disturbed = orientationChangeDisturbsScreen( mptPosition, value );
                    mptTarget = value;
                    SetDirty( disturbed );
                }
            }
        }

        /// <summary>
        /// Direction is a normalized vector from position to target
        /// </summary>
        public Vector3d Direction {
            get {
                // If Position equals Target this vector has zero length, so Direction and
                // everything built from it are undefined.
                return (Target - Position).normal();
            }
        }

        private Vector3d mvecUp = new Vector3d( 0.0, 1.0, 0.0 );
        /// <summary>
        /// Up determines the roll of the view about the Direction vector
        /// </summary>
        public Vector3d Up {
            get {
                return mvecUp;
            }
            set {
                if ( !mvecUp.isEqualTo( value, Tol.defaultTol ) ) {
                    mvecUp = value;
                    // Ensure we are unit length
                    mvecUp.normalize();
                    SetDirty();
                }
            }
        }

        double mfWidth = 1.0;
        /// <summary>
        /// Width defines the horizontal extent (in world coordinates) that should be visible to the eye
        /// </summary>
        public double Width {
            get {
                return mfWidth;
            }
            set {
                if ( mfWidth != value ) {
                    mfWidth = value;
                    SetDirty();
                }
            }
        }

        double mfHeight = 1.0;
        /// <summary>
        /// Height defines the vertical extent (in world coordinates) that should visible to the eye
        /// </summary>
        public double Height {
            get {
                return mfHeight;
            }
            set {
                if ( mfHeight != value ) {
                    mfHeight = value;
                    SetDirty();
                }
            }
        }

        float mfPixelsPerPoint = 1;
        /// <summary>
        /// Point to pixel scaling for text.
        /// </summary>
        // The notification of changes to this are being directly piped out of View as an event. Derived classes
        // can implement whatever calculation or scaling they want - it's really up to them to know what the
        // monitor's resolution is.
        public float PixelsPerPoint
        {
            get { return mfPixelsPerPoint; }
            set
            {
                // the dirty check is so that concrete derived classes can set the value in their constructors.
                if (mfPixelsPerPoint != value || mbDirty)
                {
                    mfPixelsPerPoint = value;
                    PlugIn.PlugIn.Instance.ViewEvents.FireViewPixelsChanged(new ViewEventContext(this));
                }
            }
        }

        Vector2f mViewPlacementOffset;
        /// <summary>
        /// Offset used late in viewing, the offset is added to the window coordinate
        /// after normal view projection mapping has taken place. While the offset may 
        /// end up being a 3d vector, right now it just needs to be a 2d vector.
        /// Note that this is explicitly not position or target movement as that would change the
        /// orientation of the view, but merely shifts where the output describes a window coordinate,
        /// moving the things viewed (maybe on screen, maybe not)
        /// </summary>
        public Vector2f ViewPlacementOffset
        {
            get { return mViewPlacementOffset; }
            // Changing this offset does not mark the view dirty or fire any event.
            set { mViewPlacementOffset = value; }
        }

        /// <summary>
        /// Projection determines if the view should be generated with perspective effects or not.
        /// </summary>
        public ProjectionMode Projection {
            get {
                return meProjection;
            }
            set {
                if ( meProjection != value ) {
                    meProjection = value;
                    SetDirty();
                }
            }
        }

        Autodesk.Catalyst.Components.Interfaces.Display.ProjectionMode IView.Projection
        {
            get
            {
                // guaranteed to be identical
                return (Autodesk.Catalyst.Components.Interfaces.Display.ProjectionMode)Projection;
            }
            set
            {
                // guaranteed to be identical
                Projection = (ProjectionMode)value;
            }
        }

        double mfNearClip = .1;
        /// <summary>
        /// NearClip defines the first distance along the Direction vector (away from Position) that is potentially
        /// visible to the eye.
        /// </summary>
        public double NearClip {
            get {
                return mfNearClip;
            }
            set {
                if ( mfNearClip != value ) {
                    mfNearClip = value;

                    // NearClip is not used by any fixed API calls (computed member properties) so we can avoid
                    // calling SetDirty() here.
                    SetDirty( false );
                }
            }
        }

        /// <summary>
        /// SafeNearClip defines the first distance along the Direction vector (away from Position) that is potentially
        /// visible to the eye. It obeys best practices about ensuring the near clip isn't too close to infinity.
        /// </summary>
        public double SafeNearClip  {
            get {
                if (ProjectionMode.Perspective == Projection) {
                    // For example, near 0.1 with far 1000 yields 1.0. In orthographic mode the raw
                    // near is returned.
                    return Math.Max(mfFarClip * PerspectiveMinNearClipFactor, mfNearClip);
                }
                return mfNearClip;
            }
        }

        /// <summary>
        /// SafeNearClipFor gives you a safe near clip with an alternative far clip.
        /// </summary>
        /// <param name="nearClip">alternative near clip</param>
        /// <param name="farClip">alternative far clip</param>
        /// <returns></returns>
        public double SafeNearClipFor(double nearClip, double farClip)
        {
            if (ProjectionMode.Perspective == Projection) {
                return Math.Max(farClip * PerspectiveMinNearClipFactor, nearClip);
            }
            return nearClip;
        }
        
        double mfFarClip = 1000;
        /// <summary>
        /// FarClip defines the first distance along the Direction vector (away from Position) that is guaranteed to not be visible to the eye.
        /// </summary>
        public double FarClip {
            get {
                return mfFarClip;
            }
            set {
                if ( mfFarClip != value ) {
                    mfFarClip = value;

                    // FarClip is not used by any fixed API calls (computed member properties) so we can avoid
                    // calling SetDirty() here.
                    SetDirty( false );
                }
            }
        }
        
        Size mszDimensions = new Size( 320, 240 );
        /// <summary>
        /// Pixel dimensions of the eye's output raster
        /// </summary>
        public Size Dimensions {
            get {
                return mszDimensions;
            }
            set {
                // Zero or negative sizes are rejected, since pixel sizes and pick rays divide by
                // these dimensions.
                if ( value.Width <= 0 || value.Height <= 0 ) {
                    throw new ArgumentOutOfRangeException();
                }
                if ( mszDimensions != value ) {
                    mszDimensions = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Generates a matrix that transforms from view coordinates to world coordinates.
        /// </summary>
        public Matrix3d ViewToWorld {
            get {
                Vector3d vecX = Direction;
                Vector3d vecY = new Vector3d();
                Vector3d vecZ = new Vector3d();
                // BuildBasis overwrites vecX with the normalized direction and fills the other two
                // axes. View -Z then points along Direction, giving a right-handed eye space that
                // looks down -Z.
                Vector3d.BuildBasis( vecX, Up, ref vecX, ref vecY, ref vecZ );
                Vector3d vecZView = -vecX;

                Matrix3d trans = new Matrix3d(); // note that "trans" is really just a constructor since we set everything manually.
                trans.setCoordinateSystem( mptPosition, vecZ, vecY, vecZView );
                return trans;
            }
        }
        /// <summary>
        /// Generates a matrix that transforms from world coordinates to view coordinates.
        /// </summary>
        public Matrix3d WorldToView {
            get {
                Matrix3d trans = ViewToWorld;
                trans.invert();
                return trans;
            }
        }

        /// <summary>
        /// Maps eye space to a depth range where near maps to 0 and far maps to -1. Width and
        /// Height are the extents at the target distance, so in perspective the x and y scale is 2
        /// times the distance divided by the extent.
        /// </summary>
        public Matrix3d ViewToNormalizedDevice {
            get {
                Matrix3d trans = new Matrix3d();
                double fNear = SafeNearClip;
                double fFar = FarClip;

                switch ( Projection ) {
                    case ProjectionMode.Orthographic:
                        trans[ 0 ] = 2.0 / Width;
                        trans[ 5 ] = 2.0 / Height;
                        trans[ 10 ] = 1.0 / ( fNear - fFar );
                        trans[ 11 ] = fNear / ( fNear - fFar );
                        trans[ 15 ] = 1.0;
                        break;
                    case ProjectionMode.Perspective:
                        double fDist = Target.distanceTo( Position );
                        trans[ 0 ] = 2.0 * fDist / Width;
                        trans[ 5 ] = 2.0 * fDist / Height;
                        // Perspective depth: z = near gives 0 after the divide by -z, and z = far
                        // gives -1.
                        trans[ 10 ] = fFar / ( fNear - fFar );
                        trans[ 11 ] = fNear * fFar / ( fNear - fFar );
                        trans[ 14 ] = -1.0;
                        break;
                }

                return trans;
            }
        }

        /// <summary>
        /// Maps pixel (x, y, 1) to a world point on the plane through the target. The y axis is
        /// flipped and the coordinates are centred on the pixel, e.g. for a width of 320 pixel 0
        /// lands at -0.5 + 0.5/320 of Width.
        /// </summary>
        public Matrix3d WindowToWorldMatrix {
            get {
                Size szDim = Dimensions;
                float fWidthRt2 = szDim.Width;
                float fHeightRt2 = szDim.Height;

                Matrix3d trans = new Matrix3d( true );
                trans.scale( Width / fWidthRt2, -Height / fHeightRt2, 1.0 );
                trans.setTranslation( new Vector3d( ( 0.5 / fWidthRt2 - 0.5 ) * Width, ( 0.5 / fHeightRt2 - 0.5 ) * -Height, -Target.distanceTo( Position ) ) );
                return ViewToWorld * trans;
            }
        }

        BGFrustum mBGFrustum = null;
        public BGFrustum Frustum {
            get {
                // The frustum is rebuilt lazily. SetDirty clears it, so every state change
                // invalidates it.
                if ( null == mBGFrustum ) {
                    CalculateFrustum();
                }
                return mBGFrustum;
            }
        }

        StorageObjectHandle<IBackground> mBackground = null; 
        /// <summary>
        /// A view can have an associated background
        /// </summary>
        public IBackground Background {
            get {
                if (null == mBackground) {
                    return null;
                }
                return mBackground.Target;
            }
            set {
                //background is an optional feature, if you don't want a background
                //you can just pass in null
                if (null == value)
                {
                    mBackground = null;
                }
                else
                {
                    mBackground = new StorageObjectHandle<IBackground>(value);
                }
            }
        }

        /// <summary>
        /// Gets a world space ray that goes through the given point with the given screen space width in pixels.
        /// </summary>
        /// <param name="x">The X pixel coordinate</param>
        /// <param name="y">The Y pixel coordinate</param>
        /// <param name="fRadius">The ray radius in pixels</param>
        /// <returns></returns>
        public Ray3d GetPickRay(int x, int y, double fRadius)
        {
            Size szDim = Dimensions;
            float fWidthRt2 = szDim.Width;
            float fHeightRt2 = szDim.Height;

            // Converts the radius from pixels to world units at the target plane. In perspective
            // it is then divided by the eye distance, making it an angular spread.
            fRadius *= Width / fWidthRt2;
            Vector3d vecDir = Direction;
            Point3d ptOrigin = Position;
            Vector3d vecX = new Vector3d();
            Vector3d vecZ = new Vector3d();
            Vector3d.BuildBasis( vecDir, Up, ref vecDir, ref vecX, ref vecZ );
            switch ( Projection ) {
                case ProjectionMode.Perspective:
                    vecDir = Target - Position;
                    fRadius /= vecDir.length();
                    // Offsets the target by the pixel centre's position on the target plane, with
                    // screen y increasing downward.
                    vecDir += vecZ * ( ( x + 0.5 ) / fWidthRt2 - 0.5 ) * Width + vecX * ( ( y + 0.5 ) / fHeightRt2 - 0.5 ) * -Height;
                    vecDir.normalize();
                    break;
                case ProjectionMode.Orthographic:
                    // Orthographic rays keep the view direction and shift their origin across the
                    // view plane instead.
                    ptOrigin = Position + vecZ * ( ( x + 0.5 ) / fWidthRt2 - 0.5 ) * Width + vecX * ( ( y + 0.5 ) / fHeightRt2 - 0.5 ) * -Height;
                    break;
            }

            return new Ray3d( ptOrigin, vecDir, fRadius, Projection == ProjectionMode.Perspective );
        }

        /// <summary>
        /// Builds a frustum from a pixel rectangle with the corners in any order. completelyInside
        /// becomes false only when x0 &gt; x1, that is, for a right-to-left drag.
        /// </summary>
        public BGFrustum GetSelectionFrustum( int x0, int y0, int x1, int y1, out bool completelyInside )
        {
            Size szDim = Dimensions;

            int nWidth = szDim.Width;
            int nHeight = szDim.Height;

            // We start out assuming that the frustum forms a selection volume that is totally inside of the selection volume.
            // If it ends up intersecting, then we set the value to reflect that.
            completelyInside = true;

            int l;
            int r;
            int t;
            int b;
            if ( x0 > x1 ) {
                completelyInside = false;
                l = x1;
                r = x0;
            }
            else {
                l = x0;
                r = x1;
            }
            if ( y0 > y1 ) {
                t = y1;
                b = y0;
            }
            else {
                t = y0;
                b = y1;
            }

            // When the rectangle covers every pixel, a copy of the view frustum is returned, so
            // callers can change it freely.
            if (l == 0 && t == 0 && r == nWidth - 1 && b == nHeight - 1)
            {
                // It's the same as the frustum, so that's what we give back.  "this." is included for clarity.
                return new BGFrustum(this.Frustum);
            }

            Vector3d vecDir = Direction;
            Vector3d vecY = new Vector3d();
            Vector3d vecX = new Vector3d();
            Vector3d.BuildBasis( vecDir, Up, ref vecDir, ref vecY, ref vecX );

            // Offsets of each edge of the selection rectangle from the target, in world units.
            double fLeft = Width * 0.5 - (double)l / nWidth * Width;
            double fRight = (double)r / nWidth * Width - Width * 0.5;
            double fTop = Height * 0.5 - (double)t / nHeight * Height;
            double fBottom = (double)b / nHeight * Height - Height * 0.5;

            Point3d ptBotRt = Target + vecX * fRight + vecY * fTop;
            Point3d ptBotLft = Target - ( vecX * fLeft + vecY * fBottom );

            BGFrustum frustum = new BGFrustum();
            Point3d ptFarPlane = Position + FarClip * Direction;
            Point3d ptNearPlane = Position + SafeNearClip * Direction;

            // Plane slots 4 and 5 are near and far, and slots 0 to 3 are the sides, the same
            // layout CalculateFrustum uses.
            frustum[ 4 ] = new Plane( ptNearPlane, -Direction );
            frustum[ 5 ] = new Plane( ptFarPlane, Direction );

            if ( ProjectionMode.Perspective == Projection ) {
                Point3d ptTopRt = Target + ( fRight * vecX - fBottom * vecY );
                Point3d ptTopLft = Target + ( -fLeft * vecX + fTop * vecY );
                frustum[ 0 ] = new Plane( ptTopRt, Position, ptBotRt );
                frustum[ 1 ] = new Plane( ptTopLft, Position, ptBotLft );
                frustum[ 2 ] = new Plane( ptBotRt, Position, ptTopLft );
                frustum[ 3 ] = new Plane( ptBotLft, Position, ptTopRt );
            }
            else {
                frustum[ 0 ] = new Plane( ptBotRt, vecX );
                frustum[ 1 ] = new Plane( ptBotLft, -vecX );
                frustum[ 2 ] = new Plane( ptBotRt, vecY );
                frustum[ 3 ] = new Plane( ptBotLft, -vecY );
            }

            return frustum;
        }

        public double GetPixelSize( Point3d pt )
        {
            switch ( Projection ) {
                case ProjectionMode.Orthographic:
                    return GetPixelSize( 0 );
                case ProjectionMode.Perspective:
                    // In perspective the pixel size grows linearly with the depth along Direction.
                    return GetPixelSize( pt.distanceTo( Position, Direction ) );
            }

            // This is reached only for a projection value outside the enum, such as one cast from
            // loaded data.
            return 0;
        }

        public float SafeNearZPixelSize {
            get {
                return (float)GetPixelSize( SafeNearClip );
            }
        }

        public float FarZPixelSize {
            get {
                return (float)GetPixelSize( FarClip );
            }
        }

        public double GetPointSize( Point3d pt )
        {
            return GetPixelSize( pt ) * PixelsPerPoint;
        }

        public double GetPixelSize( double dDistance )
        {
            double dPixelSize = 0;

            switch ( Projection ) {
                case ProjectionMode.Orthographic:
                    dPixelSize = Width / Dimensions.Width;
                    break;
                case ProjectionMode.Perspective:
                    double dGeomDist = dDistance;
                    double dEyeDist = Target.distanceTo( Position );
                    // For example, Width 2 across 200 pixels at eye distance 10 gives 0.01 world
                    // units per pixel at the target, and 0.02 at depth 20.
                    dPixelSize = Width / Dimensions.Width * ( dGeomDist / dEyeDist );
                    break;
            }

            return dPixelSize;
        }

        /// <summary>
        /// Given a World point, gets the window coordinate that the eye would see it in.
        /// </summary>
        /// <param name="pt">World Point</param>
        /// <returns>Window Coordinate</returns>
        public Point2d WorldToWindow( Point3d pt )
        {
            // The perspective divide is not applied here; the caller gets x and y from the matrix
            // product directly.
            Matrix3d mat = ViewToNormalizedDevice * WorldToView;
            Point3d ptProj = mat * pt;

            Point2d ptWindow = new Point2d( ( ptProj.x + 1.0 ) / 2.0 * Dimensions.Width, ( -ptProj.y + 1.0 ) / 2.0 * Dimensions.Height );
            return ptWindow;
        }

        /// <summary>
        /// Given a Window point, gets the world coordinate at the near plane that the eye would be looking at.
        /// </summary>
        /// <param name="ptWindow">Window Coordinate</param>
        /// <returns>World Point</returns>
        public Point3d WindowToWorld( Point2d ptWindow )
        {
            Size szDim = Dimensions;
            int nWidth = szDim.Width;
            int nHeight = szDim.Height;

            Point3d ptWorld = new Point3d( ( ( ptWindow.x + 0.5 ) / (double)nWidth - 0.5 ) * Width,
                ( ( ptWindow.y + 0.5 ) / (double)nHeight - 0.5 ) * -Height, -Target.distanceTo( Position ) );
            return ViewToWorld * ptWorld;
        }

        /// <summary>
        /// Clears the dirty flag on this view. 
        /// Note that dirty flags will generally prevent Engine operations from happening, so please make sure you really want to 
        /// unset the dirty flag before doing so.
        /// </summary>
        public void ClearDirty()
        {
            // This clears only the flag. DirtyId keeps its value.
            if( mbDirty )
            {
                mbDirty = false;
            }
        }

        bool mbDirty = true;
        /// <summary>
        /// Returns true if the view has been modified since the last time the dirty flag was cleared.
        /// </summary>
        public bool Dirty {
            get {
                return mbDirty;
            }
        }

        uint mnDirtyId = 1;

        /// <summary>
        /// Causes the view state to become dirty, thus invalidating the view frustum.
        /// </summary>
        public void SetDirty()
        {
            SetDirty( true );
        }

        /// <param name="bNotifyOrientation">Used in place of SetDirty() for cases where the member whose assignment is
        /// being marked as dirty does not participate in any visibility or transformation calculations for rendering the
        /// scene.  For example, an animation system might use the near and far clipping planes of the view to map its
        /// respective timelines and therefore marking down the near or far clip distances would also mean having to mark
        /// any animator objects for dirty to update them.  But in reality; the near and far clipping distance don't
        /// participate in any other transformation in a way that concerns the scene's transform and visibility calculations.</param>
        void SetDirty( bool bNotifyOrientation )
        {
            mBGFrustum = null;

            // Orientation notification fires only on a clean-to-dirty transition, so DirtyId
            // counts those transitions rather than every individual change. The dirtied event
            // fires every time.
            if ( !mbDirty ) {
                if (bNotifyOrientation) {
                    mbDirty = true;

                    mnDirtyId++;
                    InvokeDirty( DirtyFlags.DirtyOrientation );
                }
            }
            PlugIn.PlugIn.Instance.ViewEvents.FireViewDirtied(new ViewEventContext(this));
        }

        void CalculateFrustum()
        {
            mBGFrustum = new BGFrustum();
            Vector3d vecZ = new Vector3d();
            Vector3d vecY = new Vector3d();
            Vector3d vecX = new Vector3d();
            // vecX ends up along screen right and vecY along screen down, matching the corner
            // diagram below.
            Vector3d.BuildBasis( Direction, Up, ref vecZ, ref vecY, ref vecX );

            //+---+
            //|3 2|
            //|0 1|
            //+---+
            Point3d ptBotRt = Target + 0.5 * ( Width * vecX + Height * vecY );
            Point3d ptBotLft = Target - 0.5 * ( Width * vecX + Height * vecY );
            Point3d ptFarPlane = Position + FarClip * Direction;

            // Figure out the points for near and far planes
            mBGFrustum[ 4 ] = new Plane( Position + SafeNearClip * Direction, -Direction );
            mBGFrustum[ 5 ] = new Plane( ptFarPlane, Direction );

            // Figure out the planes for the rest of the frustum
            switch ( Projection ) {
                case ProjectionMode.Perspective:
                    Point3d ptTopRt = Target + 0.5 * ( Width * vecX - Height * vecY );
                    Point3d ptTopLft = Target + 0.5 * ( -Width * vecX + Height * vecY );
                    mBGFrustum[ 0 ] = new Plane( ptTopRt, Position, ptBotRt );
                    mBGFrustum[ 1 ] = new Plane( ptTopLft, Position, ptBotLft );
                    mBGFrustum[ 2 ] = new Plane( ptBotRt, Position, ptTopLft );
                    mBGFrustum[ 3 ] = new Plane( ptBotLft, Position, ptTopRt );
                    break;
                case ProjectionMode.Orthographic:
                    mBGFrustum[ 0 ] = new Plane( ptBotRt, vecX );
                    mBGFrustum[ 1 ] = new Plane( ptBotLft, -vecX );
                    mBGFrustum[ 2 ] = new Plane( ptBotRt, vecY );
                    mBGFrustum[ 3 ] = new Plane( ptBotLft, -vecY );
                    break;
            }
        }

        /// <summary>
        /// Sets the width and height such that a window with desired aspect ratio will be perfectly framed by the view. 
        /// Tries to preserve a constant square footprint per pixel.  Therefore: if the aspect ratio being set causes
        /// us to add more width, we remove pixels in order to preserve the square footprint.
        /// </summary>
        public void MatchAspect( double aspect )
        {
            Size szDim = Dimensions;
            int width = szDim.Width;
            int height = szDim.Height;

            double fWidth = Width;
            double fHeight = Height;
            double fNewWidth = fWidth;
            double fNewHeight = fHeight;

            // World extents only ever grow to reach the new aspect. For example, 4x3 at aspect 2
            // becomes 6x3.
            if ( aspect < fWidth/fHeight ) {
                fNewHeight = fWidth/aspect;
            } else {
                fNewWidth = fHeight * aspect;
            }

            if ( aspect < (double)width/height ) {
                // Pixel sizes are truncated to int. An aspect far from the current one can yield
                // 0, which the Dimensions setter then rejects.
                height = (int)(width/aspect);
            } else {
                width = (int)(height * aspect);
            }

            Width = fNewWidth;
            Height = fNewHeight;
            Dimensions = new Size( width, height );
        }

        /// <summary>
        /// Counter that is incremented each time the view becomes dirty.
        /// </summary>
        public uint DirtyId {
            get {
                return mnDirtyId;
            }
        }
        
        /// <summary>
        /// Save and Load
        /// </summary>
        /// <param name="context"></param>
        public override void Save( IStorageContext context )
        {
            context.CurrentStream.PushBase( "Referenced" );
            base.Save( context );
            context.CurrentStream.PopBase();

            context.CurrentStream.SavePoint3d( "Position", mptPosition );
            context.CurrentStream.SavePoint3d( "Target", mptTarget );
            context.CurrentStream.SaveVector3d( "Up", mvecUp );
            context.CurrentStream.SaveDouble( "Width", mfWidth );
            context.CurrentStream.SaveDouble( "Height", mfHeight );
            context.CurrentStream.SaveUInt32( "Projection", (uint)meProjection );
            context.CurrentStream.SaveDouble( "NearClip", mfNearClip );
            context.CurrentStream.SaveDouble( "FarClip", mfFarClip );
            context.CurrentStream.SaveSize( "Size", mszDimensions );
            context.CurrentStream.SaveHandle<IBackground>( "Background", mBackground );
        }

        public override void Load( IStorageContext context )
        {
            // Only storage version 0 is read. Any other version leaves the defaults untouched. The
            // field order mirrors Save.
            if ( 0 == context.CurrentObject.StorageObjectVersion ) {
                context.CurrentStream.PushBase( "Referenced" );
                base.Load( context );
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadPoint3d( "Position", out mptPosition );
                context.CurrentStream.LoadPoint3d( "Target", out mptTarget );
                context.CurrentStream.LoadVector3d( "Up", out mvecUp );
                context.CurrentStream.LoadDouble( "Width", out mfWidth );
                context.CurrentStream.LoadDouble( "Height", out mfHeight );
                uint nProjection = 0;
                context.CurrentStream.LoadUInt32( "Projection", out nProjection );
                meProjection = (ProjectionMode)nProjection;
                context.CurrentStream.LoadDouble( "NearClip", out mfNearClip );
                context.CurrentStream.LoadDouble( "FarClip", out mfFarClip );
                context.CurrentStream.LoadSize( "Size", out mszDimensions );
                context.CurrentStream.LoadHandle<IBackground>( "Background", out mBackground );
            }
        }
        
        void IVisitable.Accept( VisitorContext context )
        {
            context.VisitThis( this );
        }

        public override void Dispose() {}

        /// <summary>
        /// Copy
        /// </summary>
        /// <param name="v"></param>
        public void CopyFrom( View v )
        {
            mptPosition = v.mptPosition;
            mptTarget = v.mptTarget;
            mvecUp = v.mvecUp;
            mfWidth = v.mfWidth;
            mfHeight = v.mfHeight;
            meProjection = v.meProjection;
            mfNearClip = v.mfNearClip;
            mfFarClip = v.mfFarClip;
            mszDimensions = v.mszDimensions;
            mBackground = v.mBackground;
            // This copies the dirty flag and rebuilds the frustum without firing events or bumping
            // DirtyId. ViewPlacementOffset and PixelsPerPoint are not copied.
            mbDirty = v.mbDirty;
            CalculateFrustum();
        }
    }
}

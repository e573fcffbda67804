/*
 * Wraps a native view cube, its parameter block and its observer callbacks for .NET callers.
 * ViewCube forwards mouse position, viewport size, lock and align requests to native code. Its
 * hover, drag and active-part properties query native code on every read, so they never return
 * stale state. Observers are abstract classes whose native pointer is passed to AddObserver and
 * RemoveObserver, and an observer reaches its cube through ViewCube_P. On both ViewCube and
 * ViewCubeObserver, Dispose sends the disposing and finalizing calls to separate teardown methods.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
#pragma warning disable 1591

    /// <summary>
    /// Holds the cube it came from and a pointer into that cube's native parameter block.
    /// ViewCube.Parameters creates a new one on every read.
    /// </summary>
    public class ViewCubeParameters
    {
        private ViewCube _mpParent;
        private unsafe AutoCam.ViewCubeParameters* _rNative;

        internal unsafe ViewCubeParameters(ViewCube mpParent, AutoCam.ViewCubeParameters* rNative)
        {
            _mpParent = mpParent;
            _rNative = rNative;
        }

        public enum eLocation_t
        {
            TopRight = 0,
            BottomRight = 1,
            TopLeft = 2,
            BottomLeft = 3
        }

        public enum eSize_t
        {
            Automatic = 0,
            Tiny = 1,
            Small = 2,
            Normal = 3,
            Large = 4
        }
    }

    public partial class ViewCube : IDisposable
    {
        /// <summary>
        /// The object that created this wrapper, such as the observer that passes itself in
        /// ViewCube_P.
        /// </summary>
        private object _pOwner;
        private unsafe AutoCam.ViewCube* _pViewCube;
        /// <summary>
        /// Together with _viewportHeight, this caches the last size sent to native code so that
        /// unchanged sizes are not forwarded again.
        /// </summary>
        private int _viewportWidth;
        private int _viewportHeight;
        /// <summary>
        /// Starts as false in the constructor.
        /// </summary>
        private bool _bIsDestroyed;

        public enum eOverlayPart_t
        {
            Invalid = -1,
            RotateCCW = 0,
            RotateCW = 1,
            Home = 2,
            UCS = 5,
            Count = 6
        }

        internal unsafe ViewCube(AutoCam.ViewCube* pCube, object pOwner)
        {
            _pOwner = pOwner;
            _pViewCube = pCube;
            _bIsDestroyed = false;
            // -1 differs from any non-negative size, so the first SetViewportSize always reaches
            // native code.
            _viewportWidth = -1;
            _viewportHeight = -1;
        }

        internal static unsafe AutoCam.ViewCube* op_Implicit(ViewCube other)
        {
            return other._pViewCube;
        }

        public virtual unsafe void SetViewportMousePosition(int mouseX, int mouseY)
        {
            {
                Module1.ViewCubeSetViewportMousePosition(_pViewCube, mouseX, mouseY);
            }
        }

        public virtual unsafe void SetViewportSize(int viewportWidth, int viewportHeight)
        {
            // Forwards the size only when width or height changes. From (-1,-1), a call with
            // (800,600) is sent and cached, a repeat of (800,600) is skipped, and (800,601) is
            // sent again.
            if (viewportWidth != _viewportWidth || viewportHeight != _viewportHeight)
            {
                Module1.ViewCubeSetViewportSize(_pViewCube, viewportWidth, viewportHeight);
                // The cache is updated only after the native call returns, so if that call throws,
                // the next call retries.
                _viewportWidth = viewportWidth;
                _viewportHeight = viewportHeight;
            }
        }

        public virtual unsafe string ActiveUCS
        {
            get
            {
                // new string copies the native characters into a managed string, so the result
                // does not depend on the native buffer afterwards.
                return new string(Module1.ViewCubeActiveUCS(_pViewCube));
            }
        }

        public virtual unsafe void LockToCurrentSelection()
        {
            {
                // Always passes true to the native lock call.
                Module1.ViewCubeLockToCurrentSelection(_pViewCube, true);
            }
        }

        public Autodesk.Catalyst.Components.Core.Math.Vector3d ClosestViewDirection
        {
            // Delegates to _getClosestViewDirection; this and the other direction members compute
            // their values in helpers.
            get { return _getClosestViewDirection(); }
        }

        public unsafe bool ViewOnPrincipalAxis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ViewCubeViewOnPrincipalAxis(_pViewCube);
            }
        }

        public unsafe bool ViewOnPartAxis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ViewCubeViewOnPartAxis(_pViewCube);
            }
        }

        public unsafe int ClosestGeometryPart
        {
            get
            {
                return Module1.ViewCubeClosestGeometryPart(_pViewCube);
            }
        }

        public unsafe int ActiveGeometryPart
        {
            get
            {
                return Module1.ViewCubeActiveGeometryPart(_pViewCube);
            }
        }

        public unsafe eOverlayPart_t ActiveOverlayPart
        {
            get
            {
                // The cast keeps the native number, so a value with no named member, such as 3 or
                // 4, still comes through as an unnamed eOverlayPart_t.
                return (eOverlayPart_t)Module1.ViewCubeActiveOverlayPart(_pViewCube);
            }
        }

        public unsafe bool IsMouseInRegion
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ViewCubeIsMouseInRegion(_pViewCube);
            }
        }

        public unsafe bool IsMouseOnPart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ViewCubeIsMouseOnPart(_pViewCube);
            }
        }

        public unsafe bool IsMouseOnGeometryPart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ViewCubeIsMouseOnGeometryPart(_pViewCube);
            }
        }

        public unsafe bool IsMouseOnCompassPart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ViewCubeIsMouseOnCompassPart(_pViewCube);
            }
        }

        public unsafe bool IsMouseOnOverlayPart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ViewCubeIsMouseOnOverlayPart(_pViewCube);
            }
        }

        public unsafe bool IsDragActive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ViewCubeIsDragActive(_pViewCube);
            }
        }

        public unsafe bool IsMouseOnUCSMenu
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ViewCubeIsMouseOnUCSMenu(_pViewCube);
            }
        }

        public Autodesk.Catalyst.Components.Core.Math.Vector3d ActivePartDirection
        {
            get { return _getActivePartDirection(); }
        }

        public Autodesk.Catalyst.Components.Core.Math.Vector3d get_GeometryPartDirection(int n)
        {
            // Passes n unchanged to the helper, with no managed range check.
            return _getGeometryPartDirection(n);
        }

        public unsafe int GetScreenSize()
        {
            {
                return Module1.ViewCubeGetScreenSize(_pViewCube);
            }
        }

        public unsafe ViewCubeParameters Parameters
        {
            get
            {
                // Each read builds a new parameters wrapper with this cube as its parent.
                return new ViewCubeParameters(this, Module1.ViewCubeGetParameters(_pViewCube));
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddObserver(ViewCubeObserver observer)
        {
            {
                // Passes the observer's native pointer and returns the native bool as a one-byte
                // value.
                return Module1.ViewCubeAddObserver(_pViewCube, ViewCubeObserver.op_Implicit(observer));
            }
        }

        public unsafe void RemoveObserver(ViewCubeObserver observer)
        {
            {
                // Uses the same pointer conversion as AddObserver, so the native side receives the
                // pointer it was given on add.
                Module1.ViewCubeRemoveObserver(_pViewCube, ViewCubeObserver.op_Implicit(observer));
            }
        }

        public unsafe void AlignToOrbitUpDirection()
        {
            {
                Module1.ViewCubeAlignToOrbitUpDirection(_pViewCube);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            // The disposing path calls DestroyCube and the finalizer path calls FinalizeCube; this
            // method itself holds no other cleanup.
            if (b)
            {
                DestroyCube();
            }
            else
            {
                FinalizeCube();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public abstract partial class ViewCubeObserver : IDisposable
    {
        /// <summary>
        /// The native observer that this managed object stands for; op_Implicit exposes it to
        /// ViewCube.AddObserver and RemoveObserver.
        /// </summary>
        private unsafe ViewCubeObserverNative* _pObserver;

        public enum eViewCubePart_t
        {
            /// <summary>
            /// Faces are 0 to 5, edges 6 to 17, corners 18 to 25, arrows 26 to 31, buttons 32 to 36
            /// and compass parts 37 to 41, with no gaps.
            /// </summary>
            FaceFront = 0,
            FaceBack = 1,
            FaceBottom = 2,
            FaceTop = 3,
            FaceLeft = 4,
            FaceRight = 5,
            EdgeFrontBottom = 6,
            EdgeFrontTop = 7,
            EdgeBackBottom = 8,
            EdgeBackTop = 9,
            EdgeLeftBottom = 10,
            EdgeRightBottm = 11,
            EdgeLeftTop = 12,
            EdgeRightTop = 13,
            EdgeFrontLeft = 14,
            EdgeBackLeft = 15,
            EdgeFrontRight = 16,
            EdgeBackRight = 17,
            CornerFrontLeftBottom = 18,
            CornerFrontRightBottom = 19,
            CornerFrontLeftTop = 20,
            CornerFrontRightTop = 21,
            CornerBackLeftBottom = 22,
            CornerBackRightBottom = 23,
            CornerBackLeftTop = 24,
            CornerBackRightTop = 25,
            ArrowFront = 26,
            ArrowBack = 27,
            ArrowBottom = 28,
            ArrowTop = 29,
            ArrowLeft = 30,
            ArrowRight = 31,
            ButtonRotateCCW = 32,
            ButtonRotateCW = 33,
            ButtonHome = 34,
            ButtonLock = 35,
            ButtonMenu = 36,
            CompassEast = 37,
            CompassWest = 38,
            CompassSouth = 39,
            CompassNorth = 40,
            CompassRing = 41
        }

        public abstract void OnClicked(eViewCubePart_t part);

        public abstract void OnDragBegin(eViewCubePart_t part);

        public abstract void OnDragEnd();

        internal static unsafe AutoCam.ViewCubeObserver* op_Implicit(ViewCubeObserver other)
        {
            // Reinterprets the stored pointer as the AutoCam observer type; other must be
            // non-null.
            return (AutoCam.ViewCubeObserver*)other._pObserver;
        }

        protected unsafe ViewCube ViewCube_P
        {
            get
            {
                // Builds a new ViewCube over the cube that the native observer reports, with this
                // observer as owner. Its cached viewport size starts at -1 again, so its first
                // SetViewportSize is always forwarded.
                return new ViewCube(Module1.ViewCubeObserverGetViewCube((AutoCam.ViewCubeObserver*)_pObserver), this);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            // The disposing path calls DestroyObserver and the finalizer path calls
            // FinalizeObserver.
            if (b)
            {
                DestroyObserver();
            }
            else
            {
                FinalizeObserver();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

#pragma warning restore 1591
}

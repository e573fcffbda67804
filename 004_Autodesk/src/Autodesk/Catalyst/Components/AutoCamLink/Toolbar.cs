/*
 * Wraps a native AutoCam toolbar pointer so managed code can place, size, show and fill it. Every
 * property and method forwards straight to an AutoCam function with _pNative, and enum values
 * cross the boundary by plain numeric casts. Objects it hands out, such as offset vectors and the
 * item list, are new wrappers created on each access with this toolbar as their owner. Explicit
 * disposal runs Destroy, while the finalizer runs Cleanup.
 */
using System;
using System.Collections.Generic;
using Runtime = System.Runtime.InteropServices;
using Text = System.Text;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    public unsafe partial class Toolbar : IDisposable
    {
        #region Internal operators and methods

        ~Toolbar()
        {
            Cleanup();
        }

        /// <summary>
        /// NavigationBar.Toolbar_P builds a new wrapper on every read and passes itself as owner,
        /// so several Toolbar objects can refer to the same native toolbar.
        /// </summary>
        internal Toolbar(object pOwner, AutoCam.Toolbar* pNative)
        {
            _pNative = pNative;
            _pOwner = pOwner;
        }

        /// <summary>
        /// Despite its name this is an ordinary instance method, called explicitly to hand the raw
        /// pointer to other AutoCam calls.
        /// </summary>
        internal AutoCam.Toolbar* op_Implicit()
        {
            return _pNative;
        }//AutoCam.Toolbar

        #endregion

        #region Public operators and functions

        public void SetAutoCam(CameraOps autocam)
        {
            AutoCam.Toolbar_SetAutoCam(_pNative, autocam.op_Implicit());
        } //SetAutoCam

        public void SetRenderer(AcRenderer renderer)
        {
            AutoCam.Toolbar_SetRenderer(_pNative, renderer.op_Implicit());
        } //SetRenderer

        /// <summary>
        /// Width and height are passed through unchanged; no range check happens on this side.
        /// </summary>
        public void SetViewportSize(int viewportWidth, int viewportHeight)
        {
            AutoCam.Toolbar_SetViewportSize(_pNative, viewportWidth, viewportHeight);
        } //SetViewportSize

        #region Public enums

        /// <summary>
        /// The setter casts these values by number, so their order must match the native position
        /// enum; for example TopLeftCorner goes across as 4.
        /// </summary>
        public enum ePosition_t
        {
            LeftEdge = 0,
            TopEdge = 1,
            RightEdge = 2,
            BottomEdge = 3,
            TopLeftCorner = 4,
            TopRightCorner = 5,
            BottomRightCorner = 6,
            BottomLeftCorner = 7
        } //ePosition_t

        public enum eOrientation_t
        {
            Vertical = 0,
            Horizontal = 1
        } //eOrientation_t

        #endregion //Public enums

        public Toolbar.ePosition_t Position
        {
            get
            {
                return (ePosition_t)AutoCam.Toolbar_Position(_pNative);
            }//get
            set
            {
                AutoCam.Toolbar_Position(_pNative, (AutoCam.Toolbar.Position)value);
            }//set
        } //Position

        public Toolbar.eOrientation_t Orientation
        {
            get
            {
                return (eOrientation_t)AutoCam.Toolbar_Orientation(_pNative);
            }//get
            set
            {
                AutoCam.Toolbar_Orientation(_pNative, (AutoCam.Toolbar.Orientation)value);
            }//set
        } //Orientation

        /// <summary>
        /// Each read wraps the native offset in a new Vector2 owned by this toolbar, and writing
        /// passes the given vector's native form.
        /// </summary>
        public Vector2 CornerOffset
        {
            set
            {
                AutoCam.Toolbar_SetCornerOffset(_pNative, value.op_Implicit());
            }//set
            get
            {
                return new Vector2(this, AutoCam.Toolbar_CornerOffset(_pNative));
            }//get
        } //CornerOffset

        public Vector2 EdgeOffset
        {
            set
            {
                AutoCam.Toolbar_SetEdgeOffset(_pNative, value.op_Implicit());
            }//set
            get
            {
                return new Vector2(this, AutoCam.Toolbar_EdgeOffset(_pNative));
            }//get
        } //EdgeOffset

        public bool Visible
        {
            get
            {
                return AutoCam.Toolbar_Visible(_pNative);
            }//get
            set
            {
                AutoCam.Toolbar_Visible(_pNative, value);
            }//set
        } //Visible

        public float InactiveOpacity
        {
            get
            {
                return AutoCam.Toolbar_InactiveOpacity(_pNative);
            }//get
            set
            {
                AutoCam.Toolbar_InactiveOpacity(_pNative, value);
            }//set
        } //InactiveOpacity

        public float ActiveOpacity
        {
            get
            {
                return AutoCam.Toolbar_ActiveOpacity(_pNative);
            }//get
            set
            {
                AutoCam.Toolbar_ActiveOpacity(_pNative, value);
            }//set
        } //ActiveOpacity

        /// <summary>
        /// Returns a fresh list wrapper owned by this toolbar on every read; its managed mirror
        /// starts empty, so its GetAt falls back to the native list.
        /// </summary>
        public ToolbarItem.List Items
        {
            get
            {
                return new ToolbarItem.List(this, AutoCam.Toolbar_Items(_pNative));
            }//get
        } //Items

        #endregion Public operators and functions

        #region Disposal

        /// <summary>
        /// The true branch comes from the public Dispose and calls Destroy; the finalizer calls
        /// Cleanup directly instead of passing through here.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([Runtime.MarshalAs(Runtime.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // Free managed resources
                Destroy();
            }
            else
            {
                // Free unmanaged resources
                Cleanup();
            }
        }//Dispose

        public void Dispose()
        {
            // Make sure we are not
            // a) going to affect wrong objects, or
            // b) still going to receive finalizer call.
            Dispose(true);
            // Suppressing finalization after Dispose(true) keeps the finalizer's Cleanup from
            // running again on this object.
            GC.SuppressFinalize(this);
        }//Dispose

        #endregion

        #region Private methods members

        /// <summary>
        /// Pointer to the native object.
        /// </summary>
        private AutoCam.Toolbar* _pNative = null;
        /// <summary>
        /// Owner passed to the constructor, for example the NavigationBar that created this
        /// wrapper.
        /// </summary>
        private object _pOwner;

        #endregion
    } //Toolbar
} //namespace Autodesk.Catalyst.Components.AutoCamLink

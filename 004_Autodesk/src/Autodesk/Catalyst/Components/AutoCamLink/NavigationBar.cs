using System;
using Runtime = System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    public unsafe partial class NavigationBar : IDisposable
    {
        #region Internal functions

        /// <summary>
        /// The finalizer calls Cleanup directly, so it takes the same path as Dispose(false) and
        /// runs only if Dispose was never called.
        /// </summary>
        ~NavigationBar()
        {
            Cleanup();
        }

        /// <summary>
        /// A null pOwner means this wrapper owns the native bar, and cleanup is expected to free
        /// it. A non-null owner means the owner keeps the native object alive and this wrapper only
        /// borrows it.
        /// </summary>
        internal NavigationBar(AutoCam.NavigationBar* pBar, object pOwner)
        {
            _pOwner = pOwner;
            _pNavBar = pBar;
            // The SpaceMouse reference starts out null and nothing shown here assigns it, so
            // callers of spaceMouse must handle null.
            _pSpaceMouse = null;
        }

        /// <summary>
        /// This hands out the raw native pointer without checking it, so the result is null once
        /// cleanup has cleared it.
        /// </summary>
        internal static AutoCam.NavigationBar* op_Implicit(NavigationBar other)
        {
            return other._pNavBar;
        }//AutoCam.NavigationBar*

        #endregion

        #region Public enums

        /// <summary>
        /// Values of the different navigation bar locations.
        /// </summary>
        public enum eLocation_t
        {
            /// <summary>
            /// AutoCam View control.
            /// </summary>
            LinkedToViewCube    = 0,
            /// <summary>
            /// Left edge of the viewport.
            /// </summary>
            LeftViewportEdge    = 1,
            /// <summary>
            /// Top edge of the viewport.
            /// </summary>
            TopViewportEdge     = 2,
            /// <summary>
            /// Right edge of the viewport.
            /// </summary>
            RightViewportEdge   = 3,
            /// <summary>
            /// Bottom edge of the viewport.
            /// </summary>
            BottomViewportEdge  = 4,
        };

        /// <summary>
        /// Values of the buttons in the navigation bar.
        /// </summary>
        public enum eNavBarItems_t
        {
            /// <summary>
            /// Default value. Do not use.
            /// </summary>
            None                        = 0,
            /// <summary>
            /// Close button of floating tab.
            /// </summary>
            Close                       = 1,
            /// <summary>
            /// Customization button.
            /// </summary>
            Customize                   = 2,
            /// <summary>
            /// View control button.
            /// </summary>
            ViewCube                    = 5,
            /// <summary>
            /// FullNavigationWheel button.
            /// </summary>
            FullNavigationWheel         = 6,
            /// <summary>
            /// MiniFullNavigationWheel button.
            /// </summary>
            MiniFullNavigationWheel     = 7,
            /// <summary>
            /// MiniViewObjectWheel button.
            /// </summary>
            MiniViewObjectWheel         = 8,
            /// <summary>
            /// MiniTourBuildingWheel button.
            /// </summary>
            MiniTourBuildingWheel       = 9,
            /// <summary>
            /// ViewObjectWheel button.
            /// </summary>
            ViewObjectWheel             = 10,
            /// <summary>
            /// TourBuildingWheel button.
            /// </summary>
            TourBuildingWheel           = 11,
            /// <summary>
            /// TwoDWheel button.
            /// </summary>
            TwoDWheel                   = 12,
            /// <summary>
            /// Show motion button.
            /// </summary>
            ShowMotion                  = 13,
            /// <summary>
            /// View face.
            /// </summary>
            ViewFace                    = 14,
            /// <summary>
            /// Orbit tool.
            /// </summary>
            Orbit                       = 15,
            /// <summary>
            /// Constrained orbit tool.
            /// </summary>
            OrbitConstrained            = 16,
            /// <summary>
            /// Pan tool.
            /// </summary>
            Pan                         = 19,
            /// <summary>
            /// Zoom tool.
            /// </summary>
            Zoom                        = 21,
            /// <summary>
            /// Zoom all tool.
            /// </summary>
            ZoomFitAll                  = 27,
            /// <summary>
            /// Zoom selected tool.
            /// </summary>
            ZoomSelected                = 35,
            /// <summary>
            /// Zoom window tool.
            /// </summary>
            ZoomWindow                  = 37,
            /// <summary>
            /// Center tool.
            /// </summary>
            Center                      = 38,
            /// <summary>
            /// 3D camera: object.
            /// </summary>
            Cam3DCObject                = 39,
            /// <summary>
            /// 3D camera: walk.
            /// </summary>
            Cam3DCWalk                  = 40,
            /// <summary>
            /// 3D camera: fly.
            /// </summary>
            Cam3DCFly                   = 41,
            /// <summary>
            /// 3D camera: 2D.
            /// </summary>
            Cam3DC2D                    = 42,
            /// <summary>
            /// 3D camera: properties.
            /// </summary>
            Cam3DCProperties            = 43,
            /// <summary>
            /// Separator before the close button.
            /// </summary>
            SeparatorTop                = 44,
            /// <summary>
            /// Separator after the last item.
            /// </summary>
            SeparatorBottom             = 45
        } //eNavBarItems_t

#endregion

        #region Public functions

        /// <summary>
        /// The CameraOps argument is converted to its native pointer, so a null autoCam throws
        /// before the native call is reached.
        /// </summary>
        public void SetAutoCam(CameraOps autoCam)
        {
            AutoCam.NavigationBar_SetAutoCam(_pNavBar, autoCam.op_Implicit());
        }//SetAutoCam

        public void SetRenderer(AcRenderer renderer)
        {
            AutoCam.NavigationBar_SetRenderer(_pNavBar, renderer.op_Implicit());
        }//SetRenderer

        public Toolbar Toolbar_P
        {
            get
            {
                // Every read builds a new Toolbar wrapper with this bar as its owner. Because the
                // owner is non-null, disposing the returned Toolbar never frees the native
                // toolbar.
                return new Toolbar(this, AutoCam.NavigationBar_Toolbar_P(_pNavBar));
            }
        }

        /// <summary>
        /// The enum value is cast straight to the native Location type, so eLocation_t must keep
        /// the same numeric values as the native enum.
        /// </summary>
        public void SetLocation(eLocation_t location, Vector2 offset)
        {
            AutoCam.NavigationBar_SetLocation(_pNavBar, (AutoCam.NavigationBar.Location)location, offset.op_Implicit());
        }//SetLocation

        public eLocation_t Location
        {
            get
            {
                // The native value is cast back without a range check, so any native value outside
                // eLocation_t comes back as an unnamed enum value.
                return (eLocation_t)AutoCam.NavigationBar_Location(_pNavBar);
            }//get
        }

        public Vector2 LocationOffset
        {
            get
            {
                // Each read returns a new Vector2 owned by this bar that wraps native storage. It
                // is not a detached copy to keep after the bar is gone.
                return new Vector2(this, AutoCam.NavigationBar_LocationOffset(_pNavBar));
            }//get
        }

        public bool Visible
        {
            get
            {
                return AutoCam.NavigationBar_Visible(_pNavBar);
            }//get
            set
            {
                AutoCam.NavigationBar_Visible(_pNavBar, value);
            }//set
        }

        /// <summary>
        /// MouseInBounds, MouseInRegion and MouseDownOnItem are queried live from the native bar on
        /// every read and are never cached here.
        /// </summary>
        public bool MouseInBounds
        {
            get
            {
                return AutoCam.NavigationBar_MouseInBounds(_pNavBar);
            }//get
        }

        public bool MouseInRegion
        {
            get
            {
                return AutoCam.NavigationBar_MouseInRegion(_pNavBar);
            }//get
        }

        public bool MouseDownOnItem
        {
            get
            {
                return AutoCam.NavigationBar_MouseDownOnItem(_pNavBar);
            }//get
        }

        /// <summary>
        /// This returns the stored field as is, and no code shown here ever sets it, so it can be
        /// null.
        /// </summary>
        public SpaceMouse spaceMouse
        {
            get
            {
                return _pSpaceMouse;
            }//get
        }

        /// <summary>
        /// The observer is converted to its native pointer before registration. The bool result
        /// comes from the native call unchanged.
        /// </summary>
        public bool AddObserver(NavigationBarObserver observer)
        {
            return AutoCam.NavigationBar_AddObserver(_pNavBar, NavigationBarObserver.op_Implicit(observer));
        }//AddObserver

        /// <summary>
        /// The observer must be the same instance that was passed to AddObserver, because matching
        /// is by native pointer.
        /// </summary>
        public void RemoveObserver(NavigationBarObserver observer)
        {
            AutoCam.NavigationBar_RemoveObserver(_pNavBar, NavigationBarObserver.op_Implicit(observer));
        }//RemoveObserver

        #endregion

        #region Disposal functions

        private void Destroy()
        {
            Cleanup();
        }

        /// <summary>
        /// This attribute lets the method catch corrupted-state exceptions raised by native code.
        /// Both branches do the same thing because Cleanup is the only release path.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([Runtime.MarshalAs(Runtime.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // Free managed resources
                Cleanup();
            }
            else
            {
                // Free unmanaged resources
                Cleanup();
            }
        }//Dispose

        /// <summary>
        /// Dispose(true) runs before SuppressFinalize, so the finalizer still runs if cleanup
        /// throws.
        /// </summary>
        public void Dispose()
        {
            // Make sure we are not
            // a) going to affect wrong objects, or
            // b) still going to receive finalizer call.
            Dispose(true);
            GC.SuppressFinalize(this);
        }//Dispose

        #endregion

        #region private methods and members

        /// <summary>
        /// Class constant to set the default width of common item size.
        /// </summary>
        public const int COMMON_ITEM_WIDTH = 28;
        /// <summary>
        /// Class constant to set the default height of common item size.
        /// </summary>
        public const int COMMON_ITEM_HEIGHT = 28;
        /// <summary>
        /// Class constant to set the default width of application item size.
        /// </summary>
        public const int APPLICATION_ITEM_WIDTH = 22;
        /// <summary>
        /// Class constant to set the default height of application item size.
        /// </summary>
        public const int APPLICATION_ITEM_HEIGHT = 22;

        /// <summary>
        /// This object's owner. If null then we own this object, therefore we have to delete it.
        /// </summary>
        private object _pOwner = null;
        /// <summary>
        /// The navigation bar
        /// </summary>
        private AutoCam.NavigationBar* _pNavBar = null;
        /// <summary>
        /// Observer used when initializing the NavigationBar.
        /// </summary>
        private AutoCam.NavigationBarObserver* _pInit = null;
        /// <summary>
        /// Pointer to the spacemouse
        /// </summary>
        SpaceMouse _pSpaceMouse = null;
        
        #endregion
    } //NavigationBar

    /// <summary>
    /// This is a thin view over native controller parameters. It never owns or frees the native
    /// pointer; the parent SpaceMouse is held only as a reference.
    /// </summary>
    public unsafe class SpaceMouseParameters
    {
        /// <summary>
        /// The numeric values follow the native NavigationMode enum and are not in declaration
        /// order, so the casts in both directions depend on matching numbers.
        /// </summary>
        public enum eNavigationMode_t
        {
            /// <summary>
            /// Spaceball translations spins the camera around the target.
            /// Spaceball rotations roll the camera about the camera axis.
            /// Direction of view is unaffected except to keep it pointed at the target.
            /// Zoom uses multipliers to determine distance.
            /// </summary>
            Object = 0,
            /// <summary>
            /// For creating viewports in CAD windows.
            /// Controllers move the camera along a ConstructionPlane of infinite extent.
            /// The camera, the camera target and the zoom are locked to keep in the
            /// ConstructionPlane.  The ConstructionPlane called the world plane and 
            /// it's location determined by the application. It is the same plane that
            /// pan and zoom control tools use.
            /// </summary>
            Cam2D = 3,
            Walk = 1,
            Fly = 2,

            /// <summary>
            /// Count is a sentinel for the number of modes, not a mode to assign.
            /// </summary>
            Count = 4
        } //NavigationMode

        public SpaceMouseParameters.eNavigationMode_t navigationMode
        {
            get { return (eNavigationMode_t)AutoCam.Cam3DControllerParameters_navigationMode(_rNative); }
            set { AutoCam.Cam3DControllerParameters_navigationMode(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)value); }
        } //navigationMode

        public double sensitivity
        {
            get { return AutoCam.Cam3DControllerParameters_sensitivity(_rNative); }
            set { AutoCam.Cam3DControllerParameters_sensitivity(_rNative, value); }
        } //sensitivity

        public double inputThreshold
        {
            get { return AutoCam.Cam3DControllerParameters_inputThreshold(_rNative); }
            set { AutoCam.Cam3DControllerParameters_inputThreshold(_rNative, value); }
        } //inputThreshold

        public int pivotBallThreshold
        {
            get { return AutoCam.Cam3DControllerParameters_pivotBallThreshold(_rNative); }
            set { AutoCam.Cam3DControllerParameters_pivotBallThreshold(_rNative, value); }
        } //pivotBallThreshold

        public double pivotBallHideDelay
        {
            get { return AutoCam.Cam3DControllerParameters_pivotBallHideDelay(_rNative); }
            set { AutoCam.Cam3DControllerParameters_pivotBallHideDelay(_rNative, value); }
        } //pivotBallHideDelay

        public bool enableRotation
        {
            get { return AutoCam.Cam3DControllerParameters_enableRotation(_rNative); }
            set { AutoCam.Cam3DControllerParameters_enableRotation(_rNative, value); }
        } //enableRotation

        public bool enableTranslation
        {
            get { return AutoCam.Cam3DControllerParameters_enableTranslation(_rNative); }
            set { AutoCam.Cam3DControllerParameters_enableTranslation(_rNative, value); }
        } //enableTranslation

        public bool keepSceneUprights
        {
            get { return AutoCam.Cam3DControllerParameters_keepSceneUprights(_rNative); }
            set { AutoCam.Cam3DControllerParameters_keepSceneUprights(_rNative, value); }
        } //keepSceneUprights

        /// <summary>
        /// The multipliers pointer goes to native code unchecked, so the caller must supply a
        /// buffer of whatever length the native side reads or writes.
        /// </summary>
        public void SetTranslationMultipliers(SpaceMouseParameters.eNavigationMode_t mode, double* multipliers)
        {
            AutoCam.Cam3DControllerParameters_SetTranslationMultipliers(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
        } //SetTranslationMultipliers

        public void GetTranslationMultipliers(SpaceMouseParameters.eNavigationMode_t mode, double* multipliers)
        {
            AutoCam.Cam3DControllerParameters_GetTranslationMultipliers(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
        } //GetTranslationMultipliers

        public void SetRotationMultipliers(SpaceMouseParameters.eNavigationMode_t mode, double* multipliers)
        {
            AutoCam.Cam3DControllerParameters_SetRotationMultipliers(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
        } //SetRotationMultipliers

        public void GetRotationMultipliers(SpaceMouseParameters.eNavigationMode_t mode, double* multipliers)
        {
            AutoCam.Cam3DControllerParameters_GetRotationMultipliers(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
        } //GetRotationMultipliers

        /// <summary>
        /// The parent reference is stored next to the raw pointer so that the SpaceMouse stays
        /// reachable while these parameters are used.
        /// </summary>
        internal SpaceMouseParameters(SpaceMouse mpParent, AutoCam.Cam3DControllerParameters* rNative)
        {
            _mpParent = mpParent;
            _rNative = rNative;
        }//SpaceMouseParameters

        SpaceMouse _mpParent;
        AutoCam.Cam3DControllerParameters* _rNative;
    } //SpaceMouseParameters

    public unsafe partial class SpaceMouse : IDisposable
    {
        #region Internal functions

        /// <summary>
        /// The finalizer uses Dispose(false), so it takes the Cleanup path and never the Destroy
        /// path.
        /// </summary>
        ~SpaceMouse()
        {
            Dispose(false);
        }

        /// <summary>
        /// A null pOwner means this wrapper owns the native controller. Observers create instances
        /// with themselves as owner.
        /// </summary>
        internal SpaceMouse(AutoCam.Cam3DController* pCam3DController, object pOwner)
        {
            _pOwner = pOwner;
            _pCam3DController = pCam3DController;
            // The destroyed flag starts out false here, and no shown code reads or changes it
            // afterwards.
            _bIsDestroyed = false;
        }

        internal static AutoCam.Cam3DController* op_Implicit(SpaceMouse other)
        {
            return other._pCam3DController;
        }//AutoCam.Cam3DController*

        #endregion

        #region Public enums

        public enum eSpaceMouseID_t
        {
            ID_SM_BUTTON1       = 1,
            ID_SM_BUTTON2       = 2,
            ID_SM_BUTTON3       = 3,
            ID_SM_BUTTON4       = 4,
            ID_SM_BUTTON5       = 5,
            ID_SM_BUTTON6       = 6,
            ID_SM_BUTTON7       = 7,
            ID_SM_BUTTON8       = 8,
            ID_SM_BUTTON9       = 9,
            ID_SM_BUTTON10      = 10,
            ID_SM_BUTTON11      = 11,
            ID_SM_BUTTON12      = 12,
            ID_SM_BUTTON13      = 13,
            ID_SM_BUTTON14      = 14,
            ID_SM_BUTTON15      = 15,
            ID_SM_BUTTON16      = 16,
            ID_SM_BUTTON17      = 17,
            ID_SM_BUTTON18      = 18,
            ID_SM_BUTTON19      = 19,
            ID_SM_BUTTON20      = 20,
            ID_SM_BUTTON21      = 21,
            ID_SM_BUTTON22      = 22,
            ID_SM_BUTTON23      = 23,
            ID_SM_BUTTON24      = 24,
            ID_SM_BUTTON25      = 25,
            ID_SM_BUTTON26      = 26,
            ID_SM_BUTTON27      = 27,
            ID_SM_BUTTON28      = 28,
            ID_SM_BUTTON29      = 29,
            ID_SM_APP_PANEL     = 30,
            ID_SM_FIT           = 31,
            ID_SM_3DX_PANEL     = 32,
            ID_SM_SHIFT         = 33,
            ID_SM_CTRL          = 34,
            ID_SM_ALT           = 35,
            ID_SM_ESC           = 36,
            ID_SM_SPACE         = 37,
            ID_SM_TOTAL_COUNT   = 38
        } //eSpaceMouseID_t

        #endregion

        #region Public functions

        public RewindHistory History
        {
            get
            {
                // Each read wraps the native history in a new RewindHistory that holds this
                // SpaceMouse as its owner.
                return new RewindHistory(this, AutoCam.Cam3DController_rewindHistory(_pCam3DController));
            }
            set
            {
                // The value is passed by native pointer, so the native controller refers to the
                // same history object rather than a copy.
                AutoCam.Cam3DController_rewindHistory(_pCam3DController, RewindHistory.op_Implicit(value));
            }
        } //History

        public double Sensitivity
        {
            get
            {
                return AutoCam.Cam3DController_sensitivity(_pCam3DController);
            }
            set
            {
                AutoCam.Cam3DController_sensitivity(_pCam3DController, value);
            }
        } //Sensitivity

        public double InputThreshold
        {
            get
            {
                return AutoCam.Cam3DController_inputThreshold(_pCam3DController);
            }
            set
            {
                AutoCam.Cam3DController_inputThreshold(_pCam3DController, value);
            }
        } //InputThreshold

        public int PivotBallThreshold
        {
            get
            {
                return AutoCam.Cam3DController_pivotBallThreshold(_pCam3DController);
            }
            set
            {
                AutoCam.Cam3DController_pivotBallThreshold(_pCam3DController, value);
            }
        } //PivotBallThreshold

        public bool EnableTranslation
        {
            get
            {
                return AutoCam.Cam3DController_enableTranslation(_pCam3DController);
            }
            set
            {
                AutoCam.Cam3DController_enableTranslation(_pCam3DController, value);
            }
        } //EnableTranslation

        public bool KeepSceneUpright
        {
            get
            {
                return AutoCam.Cam3DController_keepSceneUpright(_pCam3DController);
            }
            set
            {
                AutoCam.Cam3DController_keepSceneUpright(_pCam3DController, value);
            }
        } //KeepSceneUpright

        public bool SelectionSensitivity
        {
            get
            {
                return AutoCam.Cam3DController_selectionSensitivity(_pCam3DController);
            }
            set
            {
                AutoCam.Cam3DController_selectionSensitivity(_pCam3DController, value);
            }
        }

        public virtual void SetAutoCam(CameraOps autoCam)
        {
            AutoCam.Cam3DController_SetAutoCam(_pCam3DController, autoCam.op_Implicit());
        } //SetAutoCam

        /// <summary>
        /// This method does nothing: the multipliers buffer is never written. Use
        /// SpaceMouseParameters.GetTranslationMultipliers to read real values.
        /// </summary>
        public void GetTranslationMultipliers(SpaceMouseParameters.eNavigationMode_t mode, double* multipliers)
        {
        }

        /// <summary>
        /// Like GetTranslationMultipliers above, this leaves the buffer untouched.
        /// </summary>
        public void GetRotationMultipliers(SpaceMouseParameters.eNavigationMode_t mode, double* multipliers)
        {
        }

        public bool AddObserver(SpaceMouseObserver observer)
        {
            return AutoCam.Cam3DController_AddObserver(_pCam3DController, SpaceMouseObserver.op_Implicit(observer));
        } //AddObserver

        public void RemoveObserver(SpaceMouseObserver observer)
        {
            AutoCam.Cam3DController_RemoveObserver(_pCam3DController, SpaceMouseObserver.op_Implicit(observer));
        } //RemoveObserver
        #endregion

        #region Disposal

        /// <summary>
        /// Dispose(true) goes through Destroy while the finalizer path goes through Cleanup, so
        /// both methods must tolerate being called after the other.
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
            GC.SuppressFinalize(this);
        }//Dispose

        #endregion

        #region Private methods and members
        
        /// <summary>
        /// Each call binds a wrapper button ID to a native key ID, and the mapping is not
        /// one-to-one. For example, BUTTON1 maps to native BUTTON7, BUTTON15 maps to native
        /// BUTTON1, and both BUTTON23 and BUTTON24 map to native BUTTON21.
        /// </summary>
        private void MapKeys()
        {
            // Map keys
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON1, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON7);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON15, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON1);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON16, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON2);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON17, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON3);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON18, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON4);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON19, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON5);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON20, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON6);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON21, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON8);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON22, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON9);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON23, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON21);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON24, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON21);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON25, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON11);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_BUTTON26, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON10);
            // The panel and fit IDs map to native BUTTON14 and BUTTON15 after the numbered
            // buttons.
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_3DX_PANEL, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON14);
            AutoCam.Cam3DController_SetKeyID(_pCam3DController, (int)eSpaceMouseID_t.ID_SM_FIT, AutoCam.Cam3DControllerKeyID.SM_KEY_BUTTON15);
        }//MapKeys

        /// <summary>
        /// This object's owner. If null then we own this object, therefore we have to delete it.
        /// </summary>
        private object _pOwner = null;
        /// <summary>
        /// The 3D controller interfacing to the spacemouse.
        /// </summary>
        private AutoCam.Cam3DController* _pCam3DController = null;
        /// <summary>
        /// This flag is set only in the constructor among the code shown.
        /// </summary>
        private bool _bIsDestroyed = false;
        
        #endregion

    } //SpaceMouse
} //namespace Autodesk.Catalyst.Components.AutoCamLink

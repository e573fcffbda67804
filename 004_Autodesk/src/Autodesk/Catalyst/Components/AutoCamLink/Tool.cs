using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
   // *****************************************************************************
   /// <exclude/>
   public partial class Tool : System.IDisposable
   {
      object _pOwner;

      /// <summary>
      /// This is the only native pointer the tool hierarchy keeps. Every derived class reaches it
      /// through BaseTool() and casts it to its own native type.
      /// </summary>
      unsafe AutoCam.Tool* _pNative;

      bool _bOwnsNative;

      internal static unsafe AutoCam.Tool* op_Implicit(Tool other)
      {
         // This hands out the raw native pointer with no check. A null other throws
         // NullReferenceException.
         return other._pNative;
      }

      internal void DisownNative()
      {
         // After this call the wrapper no longer claims ownership of the native tool. Nothing here
         // clears the pointer, so the native object can still be reached through it.
         _bOwnsNative = false;
      }


      // ================================================================
      /// <exclude/>
      protected unsafe Tool(AutoCam.Tool* pNative)
      {
         _pOwner = null;
         _pNative = pNative;
         // A newly wrapped native tool is owned by this wrapper. Only DisownNative clears
         // ownership.
         _bOwnsNative = true;
      }

      protected unsafe AutoCam.Tool* BaseTool()
      {
         return _pNative;
      }

      void UninitModel()
      {
         Uninit();
      }

      // ================================================================
      /// <summary>
      /// Accesses mouse state (last position of cursor).
      /// </summary>
      public unsafe int MouseX
      {
         get { return Interop.Tool_get_MouseX(_pNative); }
      }

      // ================================================================
      /// <summary>
      /// Accesses mouse state (last position of cursor).
      /// </summary>
      public unsafe int MouseY
      {
         get { return Interop.Tool_get_MouseY(_pNative); }
      }

      // ================================================================
      /// <summary>
      /// Accesses mouse state (is the left mouse button down?).
      /// </summary>
      public unsafe bool IsMouseDown
      {
         // U1 marshals the native result as a one-byte bool. The same marshalling is used on every
         // bool getter and setter in this file.
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.Tool_get_IsMouseDown(_pNative); }
      }

      // ================================================================
      /// <summary>
      /// Accesses mouse state (did left mouse button move
      /// after last mouse down)?
      /// </summary>
      public unsafe bool WasMouseDragged
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.Tool_get_WasMouseDragged(_pNative); }
      }

      // ================================================================
      /// <summary>
      /// Accesses keyboard state (is the shift key down?).
      /// </summary>
      public unsafe bool IsShiftKeyDown
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.Tool_get_IsShiftKeyDown(_pNative); }
      }

      // ================================================================
      /// <summary>
      /// Accesses keyboard state (is the control key down?).
      /// </summary>
      public unsafe bool IsCtrlKeyDown
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.Tool_get_IsCtrlKeyDown(_pNative); }
      }

      // ================================================================
      /// <summary>
      /// Queries operation state.
      /// </summary>
      public unsafe bool IsOperating
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.Tool_get_IsOperating(_pNative); }
      }

      // ================================================================
      /// <summary>
      /// Queries animation state.
      /// </summary>
      public unsafe bool IsAnimating
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.Tool_get_IsAnimating(_pNative); }
      }

      // ================================================================
      /// <summary>
      /// Queries the current cursor ID.
      /// </summary>
      public unsafe eCursorID_t CursorID
      {
         // The native integer is cast straight to the enum. A value with no named member passes
         // through as an undefined eCursorID_t and does not throw.
         get { return (eCursorID_t) Interop.Tool_get_CursorID(_pNative); }
      }

      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         // Both branches call Uninit. Cleanup is the same whether it comes from Dispose() or from
         // a finalizer-driven call.
         if (b)
            Uninit();
         else
            Uninit();
      }

      /// <exclude/>
      public void Dispose()
      {
         Dispose(true);
         // This comes after Dispose(true), so the finalizer will not run the release a second time
         // for an object that has already been disposed.
         System.GC.SuppressFinalize(this);
      }
   }

   // *****************************************************************************
   /// <exclude/>
   public class LookTool : Tool
   {
      unsafe AutoCam.LookTool* Native
      {
         // This reinterpretation is valid only because the constructor accepts an
         // AutoCam.LookTool* and no other pointer type. The same rule applies to every Native or
         // Native2 getter below.
         get { return (AutoCam.LookTool*) BaseTool(); }
      }

      // ================================================================
      /// <exclude/>
      protected unsafe LookTool(AutoCam.LookTool* pTool)
         : base((AutoCam.Tool*) pTool)
      {
      }

      void TmpUninit()
      {
      }

      // ================================================================
      /// <summary>
      /// Accesses the inverted-vertical-axis property of the tool.
      /// </summary>
      public unsafe bool InvertVerticalAxis
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.LookTool_get_InvertVerticalAxis((AutoCam.LookTool*) BaseTool()); }

         [param: MarshalAs(UnmanagedType.U1)]
         set { Interop.LookTool_set_InvertVerticalAxis((AutoCam.LookTool*) BaseTool(), value); }
      }

      // ================================================================
      // ================================================================
      // Life cycle stuff
      // ================================================================
      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (b)
         {
            try
            {
               TmpUninit();
            }
            finally
            {
               // This runs in finally, so the base Tool cleanup still happens if the derived step
               // throws. Derived cleanup always runs before the base.
               base.Dispose(true);
            }
         }
         else
            base.Dispose(false);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public class LookMoveTool : LookTool
   {
      unsafe AutoCam.LookMoveTool* Native2
      {
         // This is valid because a LookMoveTool is only ever built from an AutoCam.LookMoveTool*,
         // which is passed down unchanged to Tool.
         get { return (AutoCam.LookMoveTool*) BaseTool(); }
      }

      // ================================================================
      /// <exclude/>
      protected unsafe LookMoveTool(AutoCam.LookMoveTool* pTool)
         : base((AutoCam.LookTool*) pTool)
      {
      }

      void TmpUninit()
      {
      }

      // ================================================================
      // ================================================================
      // Camera speed control
      // ================================================================
      // ================================================================
      /// <summary>
      /// Controls how fast the camera moves.  The default value is 1.
      /// </summary>
      public unsafe double SpeedFactor
      {
         get { return Interop.LookMoveTool_get_SpeedFactor((AutoCam.LookMoveTool*) BaseTool()); }
         // The value is passed to native unchanged. The summary gives the default as 1.
         set { Interop.LookMoveTool_set_SpeedFactor((AutoCam.LookMoveTool*) BaseTool(), value); }
      }

      // ================================================================
      // ================================================================
      // Life cycle stuff
      // ================================================================
      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (b)
         {
            try
            {
               TmpUninit();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
            base.Dispose(false);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public class OrbitTool : Tool
   {
      unsafe AutoCam.OrbitTool* Native
      {
         get { return (AutoCam.OrbitTool*) BaseTool(); }
      }

      // ================================================================
      /// <exclude/>
      protected unsafe OrbitTool(AutoCam.OrbitTool* pTool)
         : base((AutoCam.Tool*) pTool)
      {
      }

      void TmpUninit()
      {
      }

      // ================================================================
      // ================================================================
      // Scene tilt control
      // ================================================================
      // ================================================================
      /// <summary>
      /// Controls whether the camera should stay upright.
      /// </summary>
      public unsafe bool PreserveSceneUp
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.OrbitTool_get_PreserveSceneUp((AutoCam.OrbitTool*) BaseTool()); }

         [param: MarshalAs(UnmanagedType.U1)]
         set { Interop.OrbitTool_set_PreserveSceneUp((AutoCam.OrbitTool*) BaseTool(), value); }
      }

      // ================================================================
      // ================================================================
      // Life cycle stuff
      // ================================================================
      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (b)
         {
            try
            {
               TmpUninit();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
            base.Dispose(false);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public class PanTool : Tool
   {
      // ================================================================
      /// <exclude/>
      protected unsafe PanTool(AutoCam.PanTool* pTool)
         : base((AutoCam.Tool*) pTool)
      {
      }

      void TmpUninit()
      {
      }

      // ================================================================
      // ================================================================
      // Life cycle stuff
      // ================================================================
      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (b)
         {
            try
            {
               TmpUninit();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
            base.Dispose(false);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public class WalkTool : Tool
   {
      unsafe AutoCam.WalkTool* Native
      {
         get { return (AutoCam.WalkTool*) BaseTool(); }
      }

      // ================================================================
      /// <exclude/>
      protected unsafe WalkTool(AutoCam.WalkTool* pTool)
         : base((AutoCam.Tool*) pTool)
      {
      }

      void TmpUninit()
      {
      }

      // ================================================================
      // ================================================================
      // Rewind interval access
      // ================================================================
      // ================================================================
      /// <summary>
      /// Controls the rewind interval.  In other words, while the user
      /// is walking, the view transform history is recorded, and you can
      /// rewind for a certain amount of time using the rewind wheel zone.
      /// On some machines, the graphics hardware runs more fluidly if you
      /// don't record the history, in which case you set the rewind interval
      /// to zero.
      /// </summary>
      public unsafe double RewindHistoryInterval
      {
         get { return Interop.WalkTool_get_RewindHistoryInterval((AutoCam.WalkTool*) BaseTool()); }
         // The value goes to native unchanged. Per the summary, zero stops history recording.
         set { Interop.WalkTool_set_RewindHistoryInterval((AutoCam.WalkTool*) BaseTool(), value); }
      }

      // ================================================================
      // ================================================================
      // Life cycle stuff
      // ================================================================
      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (b)
         {
            try
            {
               TmpUninit();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
            base.Dispose(false);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public class ZoomTool : Tool
   {
      unsafe AutoCam.ZoomTool* Native
      {
         get { return (AutoCam.ZoomTool*) BaseTool(); }
      }

      // ================================================================
      /// <exclude/>
      protected unsafe ZoomTool(AutoCam.ZoomTool* pTool)
         : base((AutoCam.Tool*) pTool)
      {
      }

      void TmpUninit()
      {
      }

      // ================================================================
      // ================================================================
      // Click zoom control
      // ================================================================
      // ================================================================
      /// <summary>
      /// Determines whether clicking the zoom tool causes the view to
      /// zoom.  By default, this is disabled, and therefore when a wheel
      /// zone activates the zoom tool, it will not zoom while the user
      /// clicks the mouse.  The only way to zoom is to drag.  If you enable
      /// click zoom, then zoom will happen when the mouse is clicked.
      /// </summary>
      public unsafe bool ClickZoomEnabled
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.ZoomTool_get_ClickZoomEnabled((AutoCam.ZoomTool*) BaseTool()); }

         [param: MarshalAs(UnmanagedType.U1)]
         set { Interop.ZoomTool_set_ClickZoomEnabled((AutoCam.ZoomTool*) BaseTool(), value); }
      }

      // ================================================================
      // ================================================================
      // Zoom constraint control
      // ================================================================
      // ================================================================
      /// <summary>
      /// Determines whether the zoom tool is constrained.  If it is
      /// constrained, it will not get too close to the scene.
      /// </summary>
      public unsafe bool ConstrainZoom
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.ZoomTool_get_ConstrainZoom((AutoCam.ZoomTool*) BaseTool()); }

         [param: MarshalAs(UnmanagedType.U1)]
         set { Interop.ZoomTool_set_ConstrainZoom((AutoCam.ZoomTool*) BaseTool(), value); }
      }

      // ================================================================
      // ================================================================
      // Zoom point control
      // ================================================================
      // ================================================================
      /// <summary>
      /// Determines whether the zoom tool is constrained to use the current
      /// autoview pivot.  If it is not constrained, it will zoom to whatever
      /// picks under the mouse.
      /// </summary>
      public unsafe bool UseCurrentPivotPoint
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.ZoomTool_get_UseCurrentPivotPoint((AutoCam.ZoomTool*) BaseTool()); }

         [param: MarshalAs(UnmanagedType.U1)]
         set { Interop.ZoomTool_set_UseCurrentPivotPoint((AutoCam.ZoomTool*) BaseTool(), value); }
      }

      // ================================================================
      // ================================================================
      // Life cycle stuff
      // ================================================================
      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (b)
         {
            try
            {
               TmpUninit();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
            base.Dispose(false);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public class MouseWheelZoomTool : ZoomTool
   {
      unsafe AutoCam.MouseWheelZoomTool* Native2
      {
         get { return (AutoCam.MouseWheelZoomTool*) BaseTool(); }
      }

      // ================================================================
      /// <exclude/>
      protected unsafe MouseWheelZoomTool(AutoCam.MouseWheelZoomTool* pTool)
         : base((AutoCam.ZoomTool*) pTool)
      {
      }

      void TmpUninit()
      {
      }

      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (b)
         {
            try
            {
               TmpUninit();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
            base.Dispose(false);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public class RectZoomTool : ZoomTool
   {
      // ================================================================
      /// <exclude/>
      protected unsafe RectZoomTool(AutoCam.RectZoomTool* pTool)
         : base((AutoCam.ZoomTool*) pTool)
      {
      }

      void TmpUninit()
      {
      }

      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (b)
         {
            try
            {
               TmpUninit();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
            base.Dispose(false);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public class CenterTool : Tool
   {
      unsafe AutoCam.CenterTool* Native
      {
         get { return (AutoCam.CenterTool*) BaseTool(); }
      }

      // ================================================================
      /// <exclude/>
      protected unsafe CenterTool(AutoCam.CenterTool* pTool)
         : base((AutoCam.Tool*) pTool)
      {
      }

      void TmpUninit()
      {
      }

      // ================================================================
      /// <exclude/>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (b)
         {
            try
            {
               TmpUninit();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
            base.Dispose(false);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public partial class ViewManager : System.IDisposable
   {
      unsafe AutoCam.ViewManager* _pManager;

      bool _bIsDestroyed;

      // ================================================================
      /// <summary>
      /// Accesses an interface object for the steering wheels.
      /// </summary>
      public unsafe SteeringWheel SteeringWheel_P
      {
         // Each read builds a new SteeringWheel wrapper with this manager as owner. Two reads give
         // different managed objects over the same native pointer.
         get { return new SteeringWheel(Interop.ViewManager_get_SteeringWheel(_pManager), this); }
      }

      // ================================================================
      /// <summary>
      /// Accesses an interface object for storyboard support.
      /// </summary>
      public unsafe Storyboard Storyboard_P
      {
         // This is a new wrapper on every access, and the argument order is (owner, native), the
         // reverse of the other accessors.
         get { return new Storyboard(this, Interop.ViewManager_get_Storyboard(_pManager)); }
      }

      // ================================================================
      /// <summary>
      /// Accesses an interface object for the viewcube.
      /// </summary>
      public unsafe ViewCube ViewCube_P
      {
         get { return new ViewCube(Interop.ViewManager_get_ViewCube(_pManager), this); }
      }

      // ================================================================
      /// <summary>
      /// Accesses an interface object for the bar of navigation tools.
      /// </summary>
      public unsafe NavigationBar NavigationBar_P
      {
         get { return new NavigationBar(Interop.ViewManager_get_NavigationBar(_pManager), this); }
      }

      // ================================================================
      /// <summary>
      /// Accesses an interface object for the space mouse, for doing 3d
      /// navigation using a 3d mouse.
      /// </summary>
      public unsafe SpaceMouse SpaceMouse_P
      {
         get { return new SpaceMouse(Interop.ViewManager_get_SpaceMouse(_pManager), this); }
      }

      // ================================================================
      /// <summary>
      /// Accesses an interface object for rewind history.
      /// </summary>
      public unsafe RewindHistory RewindHistory_P
      {
         get { return new RewindHistory(this, Interop.ViewManager_get_RewindHistory(_pManager)); }
      }

      // ================================================================
      /// <summary>
      /// Gets the width of the viewport.
      /// </summary>
      public unsafe int ViewportWidth
      {
         get { return Interop.ViewManager_get_ViewportWidth(_pManager); }
      }

      // ================================================================
      /// <summary>
      /// Gets the height of the viewport.
      /// </summary>
      public unsafe int ViewportHeight
      {
         get { return Interop.ViewManager_get_ViewportHeight(_pManager); }
      }

      // ================================================================
      /// <summary>
      /// Gets last X position of the cursor (in viewport pixels).
      /// </summary>
      public unsafe int MouseX
      {
         get { return Interop.ViewManager_get_MouseX(_pManager); }
      }

      // ================================================================
      /// <summary>
      /// Gets last Y position of the cursor (in viewport pixels).
      /// </summary>
      public unsafe int MouseY
      {
         get { return Interop.ViewManager_get_MouseY(_pManager); }
      }

      // ================================================================
      /// <summary>
      /// Queries whether the left mouse button is down.
      /// </summary>
      public unsafe bool IsLeftMouseDown
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.ViewManager_get_IsLeftMouseDown(_pManager); }
      }

      // ================================================================
      /// <summary>
      /// Queries whether the middle mouse button is down.
      /// </summary>
      public unsafe bool IsMiddleMouseDown
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.ViewManager_get_IsMiddleMouseDown(_pManager); }
      }

      // ================================================================
      /// <summary>
      /// Queries whether the right mouse button is down.
      /// </summary>
      public unsafe bool IsRightMouseDown
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.ViewManager_get_IsRightMouseDown(_pManager); }
      }

      // ================================================================
      /// <summary>
      /// Queries whether the shift key is down.
      /// </summary>
      public unsafe bool IsShiftKeyDown
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.ViewManager_get_IsShiftKeyDown(_pManager); }
      }

      // ================================================================
      // ================================================================
      // Life cycle stuff
      // ================================================================
      // ================================================================
      /// <exclude/>
      public void Dispose()
      {
         Dispose(true);
         System.GC.SuppressFinalize(this);
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public class SteeringWheelParameters
   {
      SteeringWheel _mpParent;

      unsafe AutoCam.SteeringWheelParameters* _rNative;

      public enum eOpacity_t
      {
         /// <summary>
         /// The indices rise with opacity, from 0 for 25% to 3 for 100%.
         /// </summary>
         Index100 = 3,
         Index75 = 2,
         Index50 = 1,
         Index25 = 0
      }

      public enum eSizeIndex_t
      {
         /// <summary>
         /// The numeric order is Small 0, Normal 1, Large 2, Extra 3, not the declaration order.
         /// </summary>
         Large = 2,
         Small = 0,
         Extra = 3,
         Normal = 1
      }

      /// <summary>
      /// Each mini size doubles the one before: 32, 64, 128, 256. The large-wheel sizes use the
      /// same doubling but start one step higher, at 64, and stop at 256.
      /// </summary>
      public const int SIZE_MINI_SMALL = 32;
      
      public const int SIZE_MINI_NORMAL = 64;
      
      public const int SIZE_MINI_LARGE = 128;
      
      public const int SIZE_MINI_EXTRA = 256;
      
      public const int SIZE_LARGE_SMALL = 64;
      
      public const int SIZE_LARGE_NORMAL = 128;
      
      public const int SIZE_LARGE_LARGE = 256;
      
      /// <summary>
      /// The speed range is 0.1 to 50. Nothing in this file clamps SpeedFactor to it.
      /// </summary>
      public const double minimumSpeedFactor = 0.1;
      
      public const double maximumSpeedFactor = 50;

      // ================================================================
      internal unsafe SteeringWheelParameters(SteeringWheel mpParent, AutoCam.SteeringWheelParameters* @params)
      {
         _mpParent = mpParent;
         _rNative = @params;
      }
   };

   // *****************************************************************************
   /// <exclude/>
   public partial class SteeringWheel : System.IDisposable
   {
      /// <exclude/>
      public enum eWheelType_t
      {
         /// <summary>
         /// TotalCount is 7 because it counts Exterior through MiniEight (0 to 6). None is 8, past
         /// TotalCount, so it is not counted as a wheel type.
         /// </summary>
         TotalCount = 7,
         MiniEight = 6,
         MiniOther = 5,
         MiniMini = 4,
         TwoD = 3,
         Full = 2,
         Interior = 1,
         Exterior = 0,
         None = 8
      }

      object _pOwner;

      unsafe AutoCam.SteeringWheel* _pWheel;

      int _viewportWidth;

      int _viewportHeight;

      bool _bIsDestroyed;

      // ================================================================
      internal unsafe SteeringWheel(AutoCam.SteeringWheel* pWheel, object pOwner)
      {
         _pOwner = pOwner;
         _pWheel = pWheel;
         _bIsDestroyed = false;
      }

      internal static unsafe AutoCam.SteeringWheel* op_Implicit(SteeringWheel other)
      {
         return other._pWheel;
      }

      // ================================================================
      /// <summary>
      /// Sets the dimensions of the viewport in which wheels are being
      /// displayed.  Any time these dimensions change, the system must be
      /// notified, so it can recompute anything it needs to.
      /// </summary>
      public unsafe void SetViewportSize(int viewportWidth, int viewportHeight)
      {
         // The native call is made only when a dimension differs from the cached pair. Both cached
         // fields start at 0, so a first call with 0,0 is never forwarded to the native wheel.
         if (viewportWidth != _viewportWidth || viewportHeight != _viewportHeight)
         {
            Interop.SteeringWheel_SetViewportSize(_pWheel, viewportWidth, viewportHeight);
            // The cache is updated only after the native call returns. If that call throws, the
            // old size stays cached and the next call with the same size tries again.
            _viewportWidth = viewportWidth;
            _viewportHeight = viewportHeight;
         }
      }

      // ================================================================
      /// <summary>
      /// Sets whether wheels are visible.
      /// </summary>
      public unsafe bool Visible
      {
         [param: MarshalAs(UnmanagedType.U1)]
         set { Interop.SteeringWheel_set_Visible(_pWheel, value); }
      }

      // ================================================================
      /// <summary>
      /// Determines whether wheels are enabled.  If they are, mouse
      /// input to the wheels is captured and used by the wheels.  If
      /// disabled, wheels will not use the mouse input, even if the
      /// wheels are visible.
      /// </summary>
      public unsafe bool Enabled
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return Interop.SteeringWheel_get_Enabled(_pWheel); }

         [param: MarshalAs(UnmanagedType.U1)]
         set { Interop.SteeringWheel_set_Enabled(_pWheel, value); }
      }

      // ================================================================
      /// <summary>
      /// Accesses the parameters.
      /// </summary>
      public unsafe SteeringWheelParameters Parameters
      {
         // Each read wraps the native parameters again, so this gives no managed identity or
         // caching.
         get { return new SteeringWheelParameters(this, Interop.SteeringWheel_get_Parameters(_pWheel)); }
      }

      // ================================================================
      /// <summary>
      /// Accesses rewind history, which is used by wheel zones that rewind.
      /// </summary>
      public unsafe RewindHistory History
      {
         // This is a new RewindHistory on every read, owned by this wheel rather than by a
         // ViewManager.
         get { return new RewindHistory(this, Interop.SteeringWheel_get_History(_pWheel)); }
      }

      // ================================================================
      /// <summary>
      /// Set the configured size of the large wheel.
      /// </summary>
      public unsafe int LargeWheelSize
      {
         set { Interop.SteeringWheel_set_LargeWheelSize(_pWheel, value); }
      }

      // ================================================================
      /// <summary>
      /// Set the configured size of the mini wheels.
      /// </summary>
      public unsafe int MiniWheelSize
      {
         set { Interop.SteeringWheel_set_MiniWheelSize(_pWheel, value); }
      }

      // ================================================================
      /// <summary>
      /// Set the configured opacity of the large wheel.
      /// </summary>
      public unsafe float LargeWheelOpacity
      {
         set { Interop.SteeringWheel_set_LargeWheelOpacity(_pWheel, value); }
      }

      // ================================================================
      /// <summary>
      /// Set the configured opacity of the mini wheels.
      /// </summary>
      public unsafe float MiniWheelOpacity
      {
         set { Interop.SteeringWheel_set_MiniWheelOpacity(_pWheel, value); }
      }

      // ================================================================
      /// <summary>
      /// Query the currently displayed cursor ID.
      /// This should be useful for debugging the wheels.
      /// </summary>
      public unsafe eCursorID_t CurrentCursor
      {
         // This is an unchecked integer-to-enum cast, as in Tool.CursorID.
         get { return (eCursorID_t) Interop.SteeringWheel_get_CurrentCursor(_pWheel); }
      }

      // ================================================================
      /// <summary>
      /// Notifies the wheels that parameters need to be updated, after
      /// you have just configured them more.
      /// </summary>
      public unsafe void UpdateSettings()
      {
         // Call this after changing wheel parameters so that the wheels pick up the new values.
         Interop.SteeringWheel_UpdateSettings(_pWheel);
      }

      // ================================================================
      /// <summary>
      /// Sets the position of the welcome menu.  The given x,y coordinates
      /// represent the lower-left corner of the menu.
      /// </summary>
      public unsafe void SetWelcomeMenuPosition(int x, int y)
      {
         // x and y give the lower-left corner of the menu, not its centre or top-left.
         Interop.SteeringWheel_SetWelcomeMenuPosition(_pWheel, x, y);
      }

      // ================================================================
      /// <summary>
      /// Increments the walk speed by 50%, and notifies the wheels so
      /// they can update geometry and tooltips.
      /// </summary>
      public unsafe void IncrementWalkSpeed()
      {
         // Per the summary, the step is 50% and the wheels are notified in the same call.
         Interop.SteeringWheel_IncrementWalkSpeed(_pWheel);
      }

      // ================================================================
      /// <summary>
      /// Decrements the walk speed by 50%, and notifies the wheels so
      /// they can update geometry and tooltips.
      /// </summary>
      public unsafe void DecrementWalkSpeed()
      {
         Interop.SteeringWheel_DecrementWalkSpeed(_pWheel);
      }

      // ================================================================
      /// <summary>
      /// Adds an observer to receive notifications about wheels.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public unsafe bool AddObserver(SteeringWheelObserver observer)
      {
         // The observer must be non-null, because op_Implicit dereferences it. The bool result
         // comes straight from the native add.
         return Interop.SteeringWheel_AddObserver(_pWheel, SteeringWheelObserver.op_Implicit(observer));
      }

      // ================================================================
      /// <summary>
      /// Removes an observer from the list of observers maintained
      /// to receive notifications.
      /// </summary>
      public unsafe void RemoveObserver(SteeringWheelObserver observer)
      {
         // The observer must be non-null, for the same reason as in AddObserver.
         Interop.SteeringWheel_RemoveObserver(_pWheel, SteeringWheelObserver.op_Implicit(observer));
      }

      // ================================================================
      // ================================================================
      // Life cycle stuff
      // ================================================================
      // ================================================================
      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         // true takes the managed destroy path and false takes the native one, unlike Tool, where
         // both paths run the same cleanup.
         if (b)
            DestroyManaged();
         else
            DestroyNative();
      }

      public void Dispose()
      {
         Dispose(true);
         System.GC.SuppressFinalize(this);
      }
   }

   // *****************************************************************************
   /// <exclude/>
   public unsafe abstract partial class SteeringWheelObserver : System.IDisposable
   {
      /// <exclude/>
      public enum eSteeringWheelZone_t
      {
         /// <summary>
         /// Members are listed out of numeric order. The numbers, not the declaration order, cross
         /// to native.
         /// </summary>
         Zoom = 10,
         Pan = 6,
         Orbit = 5,
         Look = 3,
         Menu = 4,
         Forward = 2,
         Close = 1,
         UpDown = 9,
         Walk = 8,
         Rewind = 7,
         Center = 0
      }

      /// <exclude/>
      public enum eWelcomeMenuPart_t
      {
         /// <summary>
         /// The numeric values run from 0 to 9 in reverse declaration order.
         /// </summary>
         TryNewTo3DViewObjectWheel = 9,
         TryNewTo3DTourBuildingWheel = 8,
         TryFamiliarWith3DViewObjectMiniWheel = 7,
         TryFamiliarWith3DTourBuildingMiniWheel = 6,
         TryFamiliarWith3DFullNavigationMiniWheel = 5,
         TryFamiliarWith3DFullNavigationLargeWheel = 4,
         TabNewTo3D = 3,
         TabFamiliarWith3D = 2,
         DefaultNewTo3DWheel = 1,
         DefaultFamiliarWith3DWheel = 0
      }

      SteeringWheelObserverNative* _pObserver;

      public abstract void OnActivated(SteeringWheel.eWheelType_t type);

      public abstract void OnClosed();

      public abstract void OnClicked(eSteeringWheelZone_t zone);

      public abstract void OnDragBegin(eSteeringWheelZone_t zone);

      public abstract void OnDragEnd();

      public abstract void OnKeyDown(eKeyID_t key);

      public abstract void OnKeyUp(eKeyID_t key);

      public abstract void OnWelcomeClicked(eWelcomeMenuPart_t part);

      public abstract void OnWelcomeClosed();

      public abstract void OnWelcomeEntered();

      public abstract void OnWelcomeExited();

      internal static unsafe AutoCam.SteeringWheelObserver* op_Implicit(SteeringWheelObserver other)
      {
         // This reinterprets the observer's native pointer as the AutoCam observer type expected
         // by SteeringWheel.
         return (AutoCam.SteeringWheelObserver*) other._pObserver;
      }

      // ================================================================
      /// <exclude/>
      protected unsafe SteeringWheel SteeringWheel_P
      {
         // This is a fresh SteeringWheel wrapper with this observer as owner. The native pointer
         // comes from the observer's native side.
         get { return new SteeringWheel(Interop.SteeringWheelObserver_get_SteeringWheel((AutoCam.SteeringWheelObserver*) _pObserver), this); }
      }

      // ================================================================
      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         // The split is the same as in SteeringWheel.Dispose(bool).
         if (b)
            DestroyManaged();
         else
            DestroyNative();
      }

      public void Dispose()
      {
         Dispose(true);
         System.GC.SuppressFinalize(this);
      }
   }
}

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
   public partial class Tool
   {
      /// <summary>
      /// Frees the native tool once, only while this wrapper owns it.
      /// </summary>
      unsafe void Uninit()
      {
         if (_bOwnsNative && _pNative != null)
            AutoCam.HelperRoutines.delete(_pNative);
         _pNative = null;
         _bOwnsNative = false;
      }
   }

   public partial class ViewManager
   {
      /// <summary>
      /// Frees the native manager once.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         if (!_bIsDestroyed)
         {
            if (_pManager != null)
               AutoCam.HelperRoutines.delete(_pManager);
            _pManager = null;
            _bIsDestroyed = true;
         }
      }
   }

   public partial class SteeringWheel
   {
      void DestroyManaged()
      {
         DestroyNative();
      }

      /// <summary>
      /// Frees the native wheel once, only when this wrapper owns it (no owner).
      /// </summary>
      unsafe void DestroyNative()
      {
         if (!_bIsDestroyed)
         {
            if (_pOwner == null && _pWheel != null)
               AutoCam.HelperRoutines.delete(_pWheel);
            _pWheel = null;
            _bIsDestroyed = true;
         }
      }
   }

   public unsafe abstract partial class SteeringWheelObserver
   {
      void DestroyManaged()
      {
         DestroyNative();
      }

      /// <summary>
      /// Frees the native observer that calls back into this one, once.
      /// </summary>
      void DestroyNative()
      {
         if (_pObserver != null)
         {
            AutoCam.HelperRoutines.delete(_pObserver);
            _pObserver = null;
         }
      }
   }
}

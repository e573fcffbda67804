using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using static NativeMethods;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
  public partial class AcRenderer
  {
    /// <summary>
    /// Destroys and frees the renderer this wrapper built; the pointer is nulled so this runs once.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool b )
    {
      if (_pRenderer != null)
      {
        RendererNative_destructor(_pRenderer);
        operator_delete(_pRenderer);
        _pRenderer = null;
      }
    }
  }

  public partial class CameraOps
  {
    /// <summary>
    /// Wrapper for CameraOperationsNative::UpdateOperationParams
    /// </summary>
    /// <returns>Returns True if the operation was performed, False if the result would have been invalid. </returns>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool UpdateOperationParams( int cursorX, int cursorY, eOperationType_t type )
    {
      return CameraOperationsNative_UpdateOperationParams(_pCamOps, cursorX, cursorY, type);
    }

    /// <summary>
    /// Destroys and frees the camera ops this wrapper built; the pointer is nulled so this runs once.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool b )
    {
      if (_pCamOps != null)
      {
        CameraOperationsNative_destructor(_pCamOps);
        operator_delete(_pCamOps);
        _pCamOps = null;
      }
    }
  }

  public partial class Icon2D
  {
    /// <summary>
    /// Releases the native icon if it is owned by this wrapper (no parent).
    /// </summary>
    private unsafe void ReleaseNative()
    {
      if (null == _pParent)
      {
        AutoCam.Icon2D* b = _pConstIcon;
        if (b != null)
        {
          AutoCam.HelperRoutines.delete(b);
          _pIcon = null;
          _pConstIcon = null;
        }
      }
    }
  }

  public partial class DynamicIcon2D
  {
    /// <summary>
    /// Constructor for read-only references owned by the invoker.
    /// </summary>
    internal unsafe DynamicIcon2D(Object parent, AutoCam.DynamicIcon2D* pIcon)
      : base(parent, (AutoCam.Icon2D*)pIcon)
    {
      _pConstIcon = pIcon;
      _pIcon = null;
    }
  }

  abstract public partial class OperationObserver
  {
    private void DestroyNative()
    {
      ReleaseNative();
    }

    /// <summary>
    /// Releases the native observer if it is owned by this wrapper (no parent).
    /// </summary>
    private unsafe void ReleaseNative()
    {
      if (null == _pParent && _observerNative != null)
      {
        AutoCam.HelperRoutines.delete(_observerNative);
        _observerNative = null;
      }
    }
  }

  abstract public partial class RewindHistoryObserver
  {
    private void DestroyNative()
    {
      ReleaseNative();
    }

    /// <summary>
    /// Frees the native observer that calls back into this one, once.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      if (_pObserver != null)
      {
        AutoCam.HelperRoutines.delete(_pObserver);
        _pObserver = null;
      }
    }
  }

  abstract public partial class ShotEditor
  {
    /// <summary>
    /// Frees the native editor that calls back into this one, once.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      if (_pEditor != null)
      {
        AutoCam.HelperRoutines.delete(_pEditor);
        _pEditor = null;
      }
    }
  }
}

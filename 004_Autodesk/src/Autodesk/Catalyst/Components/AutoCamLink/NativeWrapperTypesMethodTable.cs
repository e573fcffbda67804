using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;

using static AutoCam;
using static NativeMethods;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
  /////////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  ///  Describes a request for a rendered snapshot of a camera view.
  /// </summary>
  public class SnapshotRequest
  {
      public SnapshotRequest(int width, int height, Model.Objects.Camera camera, int id)
      {
          m_width = width;
          m_height = height;
          m_camera = camera;
          m_id = id;
      }

      public Model.Objects.Camera Camera { get { return m_camera; } }
      public int Width { get { return m_width; } }
      public int Height { get { return m_height; } }
      public int ID { get { return m_id; } }

      private Model.Objects.Camera m_camera;
      private int m_width;
      private int m_height;
      private int m_id;
  }

  /////////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  ///  This class wraps the RendererNative type from AutoCam core.
  ///  Because of the proxy nature of the managed/unmanaged interface,
  ///  RendererNative is not directly constructible. When you need access
  ///  to the native object, you may access it from here.
  /// </summary>
  public partial class AcRenderer : System.IDisposable
  {
    /// <summary>
    /// Access any methods of the native object APIs
    /// </summary>
    /// <returns> Pointer to the native object </returns>
    internal unsafe AutoCam.Renderer * op_Implicit()
    {
      // When an override is set it takes priority over the renderer this wrapper built itself.
      if (_pRendererOverride != null)
	      return _pRendererOverride;
      else
	      return (AutoCam.Renderer*)_pRenderer;
    }

    /// <summary>
    /// Default constructor, cannot modify contents of object.
    /// This is because it is allocated by the environment and
    /// must reference it directly.  Note that when the Renderer
    /// is constructed (i.e., in any case, not just this constructor)
    /// the use of default values is suppressed for the document.
    /// Instead, the document that is using the Renderer must supply
    /// camera values.
    /// </summary>
    public unsafe AcRenderer()
    {
      _pRendererOverride = null;
      _mpDoc = null;
      // 312 bytes built in place; the size has to match RendererNative.
      RendererNative* pObj = (RendererNative*)operator_new(312);
      try
      {
        _pRenderer = (pObj != null) ? RendererNative_constructor(pObj) : null;
      }
      catch
      {
        operator_delete(pObj);
        throw;
      }
    }



    /// <summary>
    /// Read only access to the menu provider
    /// </summary>
    public IMenuProvider MenuProvider
    {
      get { return _mpMenus; }
    }

    /// <summary>
    /// Wrapper for RendererNative::FlushQueuedRequests
    /// </summary>
    public unsafe void FlushQueuedActions()
    {
        Model.Objects.ModelDocument doc;

        if(_pRenderer != null)
        {
          // Native queued requests are flushed first, then the document's own queue is processed.
          RendererNative_FlushQueuedRequests (_pRenderer);
        }

        // Read once into a local, but the lines below go through _mpDoc again, so both have to
        // refer to the same document.
        doc = _mpDoc;
        // The cast to object makes this a plain reference test, so any == overload on
        // ModelDocument is not used.
        if (null!=(object)doc)
        {
              // Preserve existing receiver
              Interfaces.Autocam.IAppReceiver old_receiver = doc.ActiveModelSheet.ActiveCamera.Window.Renderer.AutoCamLink.AppReceiver;

              // Set a legit receiver
              _mpDoc.ActiveModelSheet.ActiveCamera.Window.Renderer.AutoCamLink.AppReceiver = _mpAppReceiver;

              // Do the work
              _mpDoc.ActiveModelSheet.ActiveCamera.Window.Renderer.ProcessQueuedRequests();

              // Restore the old one.
              _mpDoc.ActiveModelSheet.ActiveCamera.Window.Renderer.AutoCamLink.AppReceiver = old_receiver;
        }  
    }

    /// <summary>
    /// Dispose of all resources imported by this manager object.
    /// </summary>
    public void Dispose( )
    {
      Dispose ( true );
      GC.SuppressFinalize ( this );
    }

    #region Protected Members
    /// <summary>
    /// AutoCam renderer override.
    /// </summary>
    unsafe AutoCam.Renderer* _pRendererOverride;

    /// <summary>
    /// effected renderer object for queued actions
    /// </summary>
    unsafe RendererNative * _pRenderer;

    /// <summary>
    /// Main document object for this host
    /// </summary>
    Model.Objects.ModelDocument _mpDoc;

    /// <summary>
    /// Callback object used to manage OnChanged method calls in the Camera Ops.
    /// This receiver assumes broadcast semantics in the underlying document.
    /// </summary>
    Interfaces.Autocam.IAppReceiver _mpAppReceiver;

    /// <summary>
    /// Menu provider object populated by the C++ unmanaged core
    /// </summary>
    IMenuProvider _mpMenus;
    #endregion
  };
}

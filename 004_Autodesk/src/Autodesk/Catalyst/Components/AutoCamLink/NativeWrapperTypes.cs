using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Drawing;

using static AutoCam;
using static NativeMethods;

/////////////////////////////////////////////////////////////////////////////////////////////

namespace Autodesk.Catalyst.Components.AutoCamLink
{
  /////////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  ///  This class encapsulates the Box2 type from AutoCam core.
  ///  If you want an object that can be modified, construct one directly
  ///  with copy semantics.  Each time you need to use these or a reference
  ///  to a native Box2 from the AutoCam renderer,
  ///  call the op_Implicit prior to providing.  It's similar to providing
  ///  a constructor, but C# doesn't support implicit links from non-Clr
  ///  types.
  /// </summary>
  public class Box2 : System.IDisposable
  {
    /// <summary>
    /// A non-null parent marks a borrowed pointer; ReleaseNative frees the native Box2 only when
    /// this is null.
    /// </summary>
    private Object _pParent;
    /// <summary>
    /// Used for every read; writes go through _pNative, which is null for read-only wrappers.
    /// </summary>
    private unsafe AutoCam.Box2* _pConstNative;
    private unsafe AutoCam.Box2* _pNative;

    /// <summary>
    /// Constructor for objects that are owned by the invoker (therefore
    /// it has no vtable because it's a proxy object).
    /// </summary>
    internal unsafe Box2(Object parent, AutoCam.Box2* b, bool writable)
    {
      _pParent = parent;          // don't delete because managed side doesn't own it
      _pConstNative = b;        // Direct reference.
      // Passing writable as false gives the same read-only wrapper as the two-argument
      // constructor.
      _pNative = writable ? b : null;
    }

    /// <summary>
    /// Constructor for read-only references owned by the invoker.
    /// </summary>
    internal unsafe Box2(Object parent, AutoCam.Box2* b)
    {
      _pParent = parent;          // don't delete because managed side doesn't own it
      _pConstNative = b;        // Direct reference.  May throw on modification
      _pNative = null;
    }

    /// <summary>
    /// Managed access function.
    /// </summary>
    internal unsafe AutoCam.Box2* op_Implicit()
    {
      return _pConstNative;
    }

    /// <summary>
    /// Write access for native calls that fill in this box; it throws rather than handing out a
    /// pointer to a read-only box.
    /// </summary>
    internal unsafe AutoCam.Box2* nativeRef
    {
    get {
    AutoCam.Box2* b = _pNative;
    if (b == null) {
      throw new InvalidOperationException("Can not modify a \"const\" object");
      }
    return b;
    }
    }

    /// <summary>
    /// Releases the native object if it is owned by this wrapper.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      // Only wrappers with no parent own their native memory; borrowed boxes are left for their
      // owner to free.
      if (null == _pParent)
      {
        AutoCam.Box2* b = _pConstNative;
        if (b != null)
        {
          // The destructor runs before operator_delete because the memory came from operator_new
          // and needs an explicit destructor call.
          Box2_destructor(b);
          operator_delete(b);
          // Both pointers are nulled so a second Dispose, or the finalizer after Dispose, finds
          // nothing to free.
          _pNative = null;
          _pConstNative = null;
        }
      }
    }

    private void DestroyNative()
    {
      ReleaseNative();
    }

    /// <summary>
    /// Wrapper for Box2::BoxCenter
    /// </summary>
    public unsafe Vector2 center 
    {
      /** Get method - returns a non-owning reference, so should not be deleted elsewhere. */
      get {
    if (_pNative != null) {
      // The box pointer is cast to a Vector2 pointer, so the centre is taken as the vector at the
      // start of the box; the Vector2 has this box as its parent and never frees it.
      return new Vector2(this, (AutoCam.Vector2*)_pNative );
      }
    else {
      return new Vector2(this, (AutoCam.Vector2*)_pConstNative );
      }
      }
      /** Set method - sets the value. */
      set {
    // Setting the centre copies into native memory, so a read-only box throws here even though the
    // getter works.
    AutoCam.Box2* x = _pNative;
    if (x==null)
	    throw new InvalidOperationException("Can not modify a \"const\" object");
    else
	    Vector2_assign((AutoCam.Vector2*)x, value.op_Implicit());
      }
    }

    /// <summary>
    /// Wrapper for Box2::check for point containment
    /// </summary>
    /// <param name="point"> Point, in global coordinates, to check. </param>
    /// <returns> true if the given point is contained </returns>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool IsPointInside( Vector2 point )
    {
      return Box2_IsPointInside ( _pConstNative, point.op_Implicit() );
    }

    /// <summary>
    /// Calculates local coordinates of a global point within the box
    /// </summary>
    /// <returns> true if the given local variable is valid. </returns>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool GetLocalCoords( Vector2 point, Vector2 pointLocal )
    {
      // pointLocal receives the result, so it must be a writable Vector2 or nativeRef throws
      // before the native call.
      return Box2_GetLocalCoords ( _pConstNative, point.op_Implicit(), pointLocal.nativeRef );
    }

    /// <summary>
    /// Clean up managed object, too and ensure we don't delete
    /// anything twice in dispose and again in finalize
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool b )
    {
      // Both branches release the same way because the only resource is the native pointer, which
      // is safe to free from the finalizer too.
      if ( b )
      {
        ReleaseNative ();
      }
      else
      {
        ReleaseNative();
      }
      
    }

    /// <summary>
    /// Dispose of all resources imported by this manager object.
    /// </summary>
    public void Dispose( )
    {
      Dispose ( true );
      // After an explicit Dispose the finalizer is not needed, which also avoids a second release
      // on the finalizer thread.
      GC.SuppressFinalize ( this );
    }

    /// <summary>
    /// Releases the native object when Dispose was not called.
    /// </summary>
    ~Box2()
    {
      Dispose ( false );
    }
  }



  /////////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  ///  This class encapsulates the CameraParameters type from AutoCam core.
  ///  If you want an object that can be modified, construct one directly
  ///  with copy semantics.  Each time you need to use these or a reference
  ///  to a native CameraParameters object from the AutoCam renderer,
  ///  call the op_Implicit prior to providing.  It's similar to providing
  ///  a constructor, but C# doesn't support implicit links from non-Clr
  ///  types.
  /// </summary>
  public class CameraParameters : System.IDisposable
  {
    /// <summary>
    /// Null means this wrapper owns the native parameters and must free them; non-null means they
    /// are borrowed.
    /// </summary>
    private Object _pParent;
    private unsafe AutoCam.CameraParameters* _pConst;
    private unsafe AutoCam.CameraParameters* _pWritable;
    
    /// <summary>
    /// Copies other into fresh native memory; the copy is owned by this wrapper and is writable.
    /// </summary>
    public unsafe CameraParameters(AutoCam.CameraParameters* other)
    {
      _pParent = null;
      _pWritable = null;
      // The 184 bytes are allocated by hand and the constructor runs in place; this size has to
      // match the native CameraParameters layout.
      AutoCam.CameraParameters *pObj = (AutoCam.CameraParameters*)operator_new(184);
      try
      {
        // If allocation returns null, _pConst stays null and every later native call gets a null
        // pointer.
        _pConst = (pObj != null) ? CameraParameters_copy_constructor(pObj, other) : null;
        _pWritable = _pConst;
      }
      catch
      {
        // If the native constructor throws, the raw block is freed here because no wrapper owns it
        // yet.
        operator_delete(pObj);
        throw;
      }
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public unsafe CameraParameters()
    {
      _pParent = null;
      AutoCam.CameraParameters *pObj = (AutoCam.CameraParameters*)operator_new(184);
      AutoCam.CameraParameters *pCreated;
      try
      {
        pCreated = (pObj != null) ? CameraParameters_constructor(pObj) : null;
      }
      catch
      {
        operator_delete(pObj);
        throw;
      }
      // The pointers are assigned only after construction succeeds, so a failed build leaves no
      // half-made object to release.
      _pWritable = pCreated;
      _pConst = pCreated;
    }

    /// <summary>
    /// Constructor for objects that are owned by the invoker (therefore
    /// it has no vtable because it's a proxy object).
    /// </summary>
    internal unsafe CameraParameters(Object pParent, AutoCam.CameraParameters* pParams) 
    {
      _pParent = pParent;         // don't delete because managed side doesn't own it
      _pConst = pParams;       // Direct reference.  May throw on modification
      _pWritable = null;
    }

    /// <summary>
    /// Constructor for objects that are owned by the invoker and may be modified.
    /// </summary>
    internal unsafe CameraParameters(Object pParent, AutoCam.CameraParameters* pParams, bool writable) 
    {
      _pParent = pParent;         // don't delete because managed side doesn't own it
      _pConst = pParams;       // Direct reference.
      // Borrowed parameters are never freed here, whatever writable is; the parent keeps
      // ownership.
      _pWritable = writable ? pParams : null;
    }

    /// <summary>
    /// Managed access function.
    /// </summary>
    internal unsafe AutoCam.CameraParameters* op_Implicit()
    {
      return _pConst;
    }

    /// <summary>
    /// Managed write access.
    /// </summary>
    internal unsafe AutoCam.CameraParameters* nativeRef(  )
    {
    // Native out-parameters such as RewindHistory.GetElementCamera come through here, so a
    // read-only camera fails before any native write.
    if (_pWritable == null) {
      throw new InvalidOperationException("Can not modify a \"const\" object");
      }
    return _pWritable;
    }

    /// <summary>
    /// Wrapper for CameraParameters::operator=
    /// </summary>
    /// <param name="other"> Other param.  </param>
    /// <returns> Camera Parameters after assignment  </returns>
    internal unsafe CameraParameters op_Assign( AutoCam.CameraParameters* other )
    {
     if (_pWritable == null) {
      throw new InvalidOperationException("Can not modify a \"const\" object");
      }
    // Copies other's values into this object's own native storage; the pointer is not shared.
    CameraParameters_assign(_pWritable, other);
    return this;
    }

    /// <summary>
    /// Releases the native object if it is owned by this wrapper.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      // Borrowed parameters (parent set) are never freed, so a disposed child cannot free memory
      // its parent still uses.
      if (null == _pParent)
      {
        AutoCam.CameraParameters* b = _pConst;
        if (b != null)
        {
          CameraParameters_destructor(b);
          operator_delete(b);
          _pWritable = null;
          _pConst = null;
        }
      }
    }

    private void DestroyNative()
    {
      ReleaseNative();
    }
    
    /// <summary>
    /// Clean up managed object, too and ensure we don't delete
    /// anything twice in dispose and again in finalize
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool b )
    {
      if ( b )
      {
        ReleaseNative ();
      }
      else
      {
        ReleaseNative();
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

    /// <summary>
    /// Releases the native object when Dispose was not called.
    /// </summary>
    ~CameraParameters()
    {
      Dispose ( false );
    }


    /// <summary>
    /// Wrapper for CameraParameters::nEye
    /// </summary>
    public unsafe Vector3 eye 
    {
      /** Get method - returns a non-owning reference, so should not be deleted elsewhere. */
      get {
    if (_pWritable != null) {
      // The parameters pointer is cast to a Vector3 pointer, so eye is the vector at the start of
      // the native struct; the returned Vector3 borrows that memory.
      return new Vector3(this, (AutoCam.Vector3*)_pWritable );
      }
    else {
      return new Vector3(this, (AutoCam.Vector3*)_pConst );
      }
      }
      /** Set method - sets the value. */
      set {
    AutoCam.CameraParameters* x = _pWritable;
    if (x==null)
	    throw new InvalidOperationException("Can not modify a \"const\" object");
    else
	    Vector3_assign((AutoCam.Vector3*)x, value.op_Implicit());
      }
    }

    /// <summary>
    /// access the physical horizontal Field Of View
    /// </summary>
    public unsafe double horizontalFOV 
    {
      get {
    // Reads go through _pConst, so read-only and copied wrappers can still report the field of
    // view.
    return CameraParameters_GetHorizontalFOV(_pConst);
      }
      set {
    AutoCam.CameraParameters* x = _pWritable;
    if (x==null)
	    throw new InvalidOperationException("Can not modify a \"const\" object");
    else
	    CameraParameters_SetHorizontalFOV(x, value);
      }
    }

    /// <summary>
    /// access the physical vertical Field Of View
    /// </summary>
    public unsafe double verticalFOV 
    {
      get {
    return CameraParameters_GetVerticalFOV(_pConst);
      }
      set {
    AutoCam.CameraParameters* x = _pWritable;
    if (x==null)
	    throw new InvalidOperationException("Can not modify a \"const\" object");
    else
	    CameraParameters_SetVerticalFOV(x, value);
      }
    }




  }
  
  /////////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  ///  This class wraps the ApplicationParameters from the native environment.
  ///  It always operates on the global default camera ops which are created
  ///  on initialization and owned by AutoCam Core.  That means this object
  ///  disallows deletion. It also maintains a direct reference to the camera
  ///  ops, which calls native code to fetch updated values as they are needed.
  /// </summary>
  public class ApplicationParameters 
  {
    /// <summary>
    /// Held only as the parent; the native parameters belong to the core, so this class has no
    /// Dispose and never frees them.
    /// </summary>
    private Object _mpParent;
    private unsafe AutoCam.ApplicationParameters* _rNative;

    /// <summary>
    /// Object created by the environment. It only has a parent pointer.
    /// </summary>
    internal unsafe ApplicationParameters( Object pParent, AutoCam.ApplicationParameters* rParams )
    {
      _mpParent = pParent;
      _rNative = rParams;
      
    }
    


    /// <summary>
    /// Gets the fly move multiplier
    /// </summary>
    public unsafe double FlyMoveMultiplier
    {
      get 
      { 
        return ApplicationParameters_GetFlyMoveMultiplier(_rNative);
      }
      // No writable check here, unlike the other wrappers: the setter always writes straight to
      // the native parameters.
      set { ApplicationParameters_SetFlyMoveMultiplier(_rNative, value); }
    }


  };

  /// ///////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Base Class Derivable ObservableShot Responder class of our Rewind History Interface. The
  /// person using the rewind history interface must derive this class and implement the required
  /// virtual functions for the observer to work.
  /// </summary>
  abstract public partial class OperationObserver : System.IDisposable
  {
    private Object _pParent;
    private unsafe AutoCam.OperationObserver* _observerNative;

    /// <summary>
    /// Constructor for objects that are owned by the environment.
    /// </summary>
    internal unsafe OperationObserver(Object pParent, AutoCam.OperationObserver* pObserver)
    {
      // A non-null parent means the native observer is borrowed from its owner.
      _pParent = pParent;
      _observerNative = pObserver;
    }

    /// <summary>
    /// Ordinary Constructor
    /// </summary>
    internal unsafe OperationObserver(AutoCam.OperationObserver* pObserver)
    {
      _pParent = null;
      _observerNative = pObserver;
    }


    ///////////////////////////////////////////////////////////////////////////
    // Conversion operators

    internal unsafe static AutoCam.OperationObserver * op_Implicit
      ( OperationObserver other )
    {
      // Returns the raw observer pointer for native registration; other must not be null.
      return other._observerNative;
    }

    /////////////////////////////////////////////////////////////////////////
    // Abstract Methods
    /////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Respond method called when a camera Operation has started
    /// </summary>
    /// <param name="camera"> Camera parameters for this operation  </param>
    abstract public void OnBeginOperation( eOperationType_t type, CameraParameters camera );

    /// <summary>
    /// Respond method called each OnIdle to perform updates to the camera during camera operations
    /// </summary>
    abstract public void  OnPerformOperation( eOperationType_t type, double deltaTime, CameraParameters camera );

    /// <summary>
    /// Respond method called when a Camera Operation has finished
    /// </summary>
    abstract public void OnEndOperation( eOperationType_t type );


    /// <summary>
    /// Clean up managed object, too and ensure we don't delete
    /// anything twice in dispose and again in finalize
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool b )
    {
      // Explicit Dispose goes through DestroyNative and the finalizer through ReleaseNative; both
      // are defined in another part of this partial class.
      if ( b )
      {
        DestroyNative ();
      }
      else
      {
        ReleaseNative();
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

    /// <summary>
    /// Releases the native object when Dispose was not called.
    /// </summary>
    ~OperationObserver()
    {
      Dispose ( false );
    }
  };

  /////////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  ///  This class wraps the CameraOperations from the native environment.
  ///  It always operates on the global default camera ops which are created
  ///  on initialization and owned by AutoCam Core.  That means this object
  ///  disallows deletion. It also maintains a direct reference to the camera
  ///  ops, which calls native code to fetch updated values as they are needed.
  /// </summary>
  public partial class CameraOps : System.IDisposable // need to be a proxy object so we can return a derivative in callback
  {
    private unsafe CameraOperationsNative* _pCamOps;


    ///////////////////////////////////////////////////////////////////////////
    // Conversion operators

    internal unsafe AutoCam.CameraOperations * op_Implicit()
    {
      return (AutoCam.CameraOperations *)_pCamOps;
    }

    //////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Ordinary constructor builds both the camera ops and the callback functions
    /// for performing operations (aka manipulations of the current, in this case.
    /// hard-coded, movable shot).
    /// </summary>
    public unsafe CameraOps() 
    {
      // The 2496-byte block is passed to the native constructor together with this, so native code
      // can call back into the virtual methods below; the size has to match
      // CameraOperationsNative.
      CameraOperationsNative* pObj = (CameraOperationsNative*)operator_new(2496);
      try
      {
        // The native object holds a reference back to this managed object, so callbacks can reach
        // any subclass overrides.
        _pCamOps = (pObj != null) ? CameraOperationsNative_constructor( pObj, this ) : null; // Native pointer
      }
      catch
      {
        operator_delete(pObj);
        throw;
      }
    }


    /// <summary>
    /// Default implementation for perform operation.  Calls update operation
    /// with ALL to trigger actions only on camera ops
    /// </summary>
    /// <param name="cursorX"> Logical x location of the cursor </param>
    /// <param name="cursorY"> Logical y location of cursor  </param>
    /// <returns>Returns True if the operation was performed, False if the result would have been invalid. </returns>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public bool UpdateOperationParams( int cursorX, int cursorY )
    {
      // Passing eOperationType_t.All updates every operation type at once.
      return UpdateOperationParams (cursorX, cursorY, eOperationType_t.All);
    }
    
    ///////////////////////////////////////////////////////////////////
    // Virtual Implementations.
    ///////////////////////////////////////////////////////////////////

    /// <summary>
    /// This callback is invoked when AutoCam is about to evaluate a 
    /// shot and is likely to call recalculate methods on a SelectManager.
    /// Individual recalculate methods may be called multiple times, so is
    /// optimal to initialize the state of your application and not bring
    /// down the whole selection.
    /// </summary>
    public virtual void OnBeginShot()
    {}


    /// <summary>
    /// This callback is invoked at the end of computing a shot, before the
    /// renderer is redrawn.
    /// </summary>
    public virtual void OnEndShot()
    {}

    /// <summary>
    /// This callback is invoked when a change in selection has been finalized
    /// for the purpose of updating certain bounding boxes that are always
    /// associated with the current selection.
    /// </summary>
    public virtual void RecalculateSelectionBounds()
    {}

    /// <summary>
    /// This callback is invoked when a change has been finalized which could
    /// effect certain boxes that are always associated with the global scene.
    /// </summary>
    public virtual void RecalculateGlobalBounds()
    {}

    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Dispose of all resources imported by this manager object.
    /// </summary>
    public void Dispose( )
    {
      // Dispose(bool) is defined in another part of this partial class.
      Dispose ( true );
      GC.SuppressFinalize ( this );
    }
  }



  /////////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  ///  This class encapsulates the Icon2D type from AutoCam core.
  /// </summary>
  public partial class Icon2D : System.IDisposable
  {
    private Object _pParent;
    private unsafe AutoCam.Icon2D* _pIcon;
    private unsafe AutoCam.Icon2D* _pConstIcon;

    /// <summary>
    /// Constructor for objects that are owned by the invoker (therefore
    /// it has no vtable because it's a proxy object).
    /// </summary>
    internal unsafe Icon2D(Object parent, AutoCam.Icon2D* pIcon)
    {
      // The single-pointer constructor is read-only: _pIcon stays null, so every setter throws.
      _pParent = parent; 
      _pIcon = null;
      _pConstIcon = pIcon; 
    }

    /// <summary>
    /// Ordinary Constructor
    /// </summary>
    internal unsafe Icon2D(Object parent, AutoCam.Icon2D* pIcon, bool writable)
    {
      _pParent = parent; 
      _pIcon = writable ? pIcon : null; 
      _pConstIcon = pIcon;
    }

    private void DestroyNative()
    {
      ReleaseNative();
    }

    /// <summary>
    /// Clean up managed object, too and ensure we don't delete
    /// anything twice in dispose and again in finalize
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool b )
    {
      if ( b )
      {
        ReleaseNative ();
      }
      else
      {
        ReleaseNative();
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

    /// <summary>
    /// Releases the native object when Dispose was not called.
    /// </summary>
    ~Icon2D()
    {
      Dispose ( false );
    }

 
    /// <summary>
    /// Wrapper for Icon2D::GetWidth
    /// </summary>
    public unsafe double Width 
    {
      get {
        return Icon2D_GetWidth(_pConstIcon);
      }
    }

    /// <summary>
    /// Wrapper for Icon2D::GetHeight
    /// </summary>
    public unsafe double Height 
    {
      get {
        return Icon2D_GetHeight(_pConstIcon);
      }
    }

    /// <summary>
    /// Wrapper for Icon2D::GetBounds
    /// </summary>
    public unsafe Box2 Bounds 
    {
      get {
        // The returned Box2 borrows native memory inside the icon and is read-only, even when the
        // icon itself is writable.
        return new Box2 (this, Icon2D_GetBounds(_pConstIcon));
      }
      set {
        // Copied into a local so the null check and the native call use the same pointer.
        AutoCam.Icon2D* pIcon = _pIcon;
        if (pIcon==null)
	        throw new InvalidOperationException("Can not modify a \"const\" object");
        Icon2D_SetBounds ( pIcon, value.op_Implicit() );
      }
    }

    /// <summary>
    /// Wrapper for Icon2D::SetSize
    /// </summary>
    public unsafe void SetSize( double width, double height )
    {
      AutoCam.Icon2D* pIcon = _pIcon;
      if (pIcon==null)
	      throw new InvalidOperationException("Can not modify a \"const\" object");
      Icon2D_SetSize ( pIcon, width, height );
    }
    /// <summary>
    /// Wrapper for Icon2D::Move
    /// </summary>
    public unsafe void Move( Vector2 delta )
    {
      AutoCam.Icon2D* pIcon = _pIcon;
      if (pIcon==null)
	      throw new InvalidOperationException("Can not modify a \"const\" object");
      Icon2D_Move ( pIcon, delta.op_Implicit() );
    }

    /// <summary>
    /// Wrapper for Icon2D::GetPosition
    /// </summary>
    public unsafe Vector2 Position 
    {
      get {
        // The position is a borrowed, read-only view into the icon; moving the icon goes through
        // Position's setter or Move.
        return new Vector2 (this, Icon2D_GetPosition(_pConstIcon));
      }
      set {
        AutoCam.Icon2D* pIcon = _pIcon;
        if (pIcon==null)
	        throw new InvalidOperationException("Can not modify a \"const\" object");
        Icon2D_SetPosition ( pIcon, value.op_Implicit() );
      }
    }

    /// <summary>
    /// Wrapper for Icon2D::GetOpacity
    /// </summary>
    public unsafe double Opacity 
    {
      get {
        return Icon2D_GetOpacity(_pConstIcon);
      }
      set {
        AutoCam.Icon2D* pIcon = _pIcon;
        if (pIcon==null)
	        throw new InvalidOperationException("Can not modify a \"const\" object");
        Icon2D_SetOpacity ( pIcon, value );
      }
    }

    /// <summary>
    /// Wrapper for Icon2D::GetIcon2DCoords
    /// </summary>
    public unsafe void GetIcon2DCoords( Vector2 location, Vector2 coords )
    {
      // coords receives the result and has to be a writable Vector2.
      Icon2D_GetIcon2DCoords ( _pConstIcon, location.op_Implicit(), coords.nativeRef );
    }

  }

  /////////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  ///  This class encapsulates the DynamicIcon2D type from AutoCam core.
  ///  If you want an object that can be modified, construct one directly
  ///  with copy semantics.  Each time you need to use these or a reference
  ///  to a native DynamicIcon2D from the AutoCam renderer,
  ///  call the op_Implicit prior to providing.  It's similar to providing
  ///  a constructor, but C# doesn't support implicit links from non-Clr
  ///  types.
  /// </summary>
  public partial class DynamicIcon2D : Icon2D
  {
    /// <summary>
    /// These fields hide the Icon2D fields with the same names; the base class accessors do not see
    /// them.
    /// </summary>
    private unsafe AutoCam.DynamicIcon2D* _pConstIcon;
    private unsafe AutoCam.DynamicIcon2D* _pIcon;

    /// <summary>
    /// Managed access function.
    /// </summary>
    internal unsafe AutoCam.DynamicIcon2D* op_Implicit()
    {
      return _pConstIcon;
    }

    /// <summary>
    /// Managed write access.
    /// </summary>
    internal unsafe AutoCam.DynamicIcon2D * nativeRef(  )
    {
    if (_pIcon == null) {
      throw new InvalidOperationException("Can not modify a \"const\" object");
      }
    return _pIcon;
    }

    /// <summary>
    /// Wrapper for DynamicIcon2D::GetID
    /// </summary>
    public unsafe int ID 
    {
      get {
        // Reads this class's own _pConstIcon, not the one in Icon2D.
        return DynamicIcon2D_GetID(_pConstIcon);
      }
    }
  }

  /// ///////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Base Class Derivable ObservableShot Responder class of our Rewind History Interface. The
  /// person using the rewind history interface must derive this class and implement the required
  /// virtual functions for the observer to work.
  /// </summary>
  abstract public partial class RewindHistoryObserver : System.IDisposable
  {
    private unsafe NativeRewindHistoryObserver* _pObserver;

    ///////////////////////////////////////////////////////////////////////////
    // Conversion operators

    internal unsafe static AutoCam.RewindHistoryObserver * op_Implicit
      ( RewindHistoryObserver other )
    {
      // The cast relies on the native observer type being usable as an
      // AutoCam.RewindHistoryObserver.
      return (AutoCam.RewindHistoryObserver *)other._pObserver;
    }

    //////////////////////////////////////////////////////////////////////////
    // Abstract Methods...

    /// <summary>
    /// Respond method called when the current element index has changed. This is needed typically
    /// for scrubbing through a Timeline.
    /// <param name="index"> Index </param>
    /// </summary>
    abstract public void OnCurrentIndexChanged( int index );

    /// <summary>
    /// Respond method called when a new element is added. We need both the index of the new element
    /// plus a means to render the thumbnail for the shot members, so we need the new camera as well.
    /// <param name="index"> Index </param>
    /// <param name="camera"> CameraParameters </param>
    /// </summary>
    abstract public void OnElementAdded( int index, CameraParameters camera );

    /// <summary>
    /// Respond method usually called when a new element is added and we need to reformat all
    /// the thumbnails in the rewind history. Each element in our sequence is passed to the
    /// application to render the thumbnail each time this is remitted.
    /// <param name="index"> Index </param>
    /// <param name="camera"> CameraParameters </param>
    /// </summary>
    abstract public void OnElementUpdated( int index, CameraParameters camera );

    /// <summary>
    /// Respond method called before an element is removed from the history.
    /// <param name="index"> Index </param>
    /// </summary>
    abstract public void OnElementWillBeRemoved( int index );

    /// <summary>
    /// Respond method called when our history is cleared and the history is empty.
    /// This can happen as soon as initial construction but your Timeline must respond
    /// by observing no history elements.
    /// </summary>
    abstract public void OnHistoryCleared();

    /// <summary>
    /// Respond method called when the history has been closed
    /// </summary>
    abstract public void OnTimelineClosed();

    /// <summary>
    /// Respond method called when the history has been opened
    /// </summary>
    abstract public void OnTimelineOpened();

    /// <summary>
    /// Respond method called during the interpolation process.
    /// <param name="index"> Index </param>
    /// <param name="weight"> Weight </param>
    /// </summary>
    abstract public void OnTimelineSlide( int index, double weight );

    /// <summary>
    /// Clean up managed object, too and ensure we don't delete
    /// anything twice in dispose and again in finalize
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool b )
    {
      if ( b )
      {
        DestroyNative ();
      }
      else
      {
        ReleaseNative();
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

    /// <summary>
    /// Releases the native object when Dispose was not called.
    /// </summary>
    ~RewindHistoryObserver()
    {
      Dispose ( false );
    }
  };


  /////////////////////////////////////////////////////////////////////////////////////////////
  /// <summary>
  ///  This class encapsulates the RewindHistory from the native environment.
  ///  It always operates on the global default camera ops which are created
  ///  on initialization and owned by AutoCam Core.  That means this object
  ///  disallows deletion. It also maintains a direct reference to the camera
  ///  ops, which calls native code to fetch updated values as they are needed.
  /// </summary>
  public class RewindHistory : System.IDisposable // need to be a proxy object so we can return a derivative in callback
  {
    private unsafe AutoCam.RewindHistory* _pHistory;
    private Object _mpParent;

    /// <summary>
    /// Ordinary constructor builds a native rewind history owned by this object.
    /// </summary>
    public unsafe RewindHistory() 
    {
      _mpParent = null;
      // 440 bytes for the native history, built in place; the size has to match the native layout.
      AutoCam.RewindHistory* pObj = (AutoCam.RewindHistory*)operator_new(440);
      try
      {
        _pHistory = (pObj != null) ? RewindHistory_constructor( pObj ) : null;
      }
      catch
      {
        operator_delete(pObj);
        throw;
      }
    }

    /// <summary>
    /// Generic constructor to access clr implemented Rewind History. Note that
    /// this will not be deleted since the object must be owned, allocated and deleted
    /// by the CLR.
    /// </summary>
    internal unsafe RewindHistory(Object mpParent, AutoCam.RewindHistory* pHist)
    {
      // A non-null parent means the history is borrowed and Dispose leaves it alone.
      _pHistory = pHist;
      _mpParent = mpParent;
    }
   
    /// <summary>
    /// Managed access function. 
    /// </summary>
    internal unsafe static AutoCam.RewindHistory* op_Implicit
      ( RewindHistory other )
    {
      return other._pHistory;
    }

    /// <summary>
    /// Remove method responds to the CLR delete operation by destroying the native pointer
    /// properly.
    /// </summary>
    private unsafe void ReleaseNative() 
    {
      // The pointer is nulled after freeing, so repeated calls do nothing.
      if (_pHistory!=null && _mpParent==null)
      {
        AutoCam.RewindHistory* n = _pHistory;
        RewindHistory_destructor( n );
        // Ensure underlying memory is freed.
        operator_delete (n);
        _pHistory = null;
      }
    }

    /// <summary>
    /// Remove method responds to the CLR delete operation by destroying the native pointer
    /// properly.
    /// </summary>
    private unsafe void DestroyNative() 
    {
      if (_pHistory!=null && _mpParent==null)
      {
        AutoCam.RewindHistory* n = _pHistory;
        RewindHistory_destructor( n );
        // Ensure underlying memory is freed.
        operator_delete (n);
        _pHistory = null;
      }
    }

    /// <summary>
    /// Wrapper for RewindHistory::SetAutoCam
    /// </summary>
    /// <param name="camOps"> CameraOps object for assigning rewind history to </param>
    public unsafe void SetAutoCam( CameraOps camOps )
    {
      RewindHistory_SetAutoCam_CameraOps( _pHistory, camOps.op_Implicit() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::SetRenderer
    /// </summary>
    public unsafe void SetRenderer( AcRenderer renderer )
    {
      RewindHistory_SetRenderer_Renderer( _pHistory, renderer.op_Implicit() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::AddHistoryElement
    /// </summary>
    /// <param name="elementCamera"> the camera parameters for this element  </param>
    /// <returns>the resulting index of the added element.  </returns>
    public unsafe int AddHistoryElement( CameraParameters elementCamera )
    {
      // Null is passed as the final argument to the native call.
      return RewindHistory_AddHistoryElement_Cam_b( _pHistory, elementCamera.op_Implicit(), null );
    }

    /// <summary>
    /// Wrapper for RewindHistory::ClearHistory
    /// </summary>
    public unsafe void ClearHistory()
    {
      RewindHistory_ClearHistory(_pHistory);
    }

    /// <summary>
    /// Wrapper for RewindHistory::RemoveHistoryElements
    /// </summary>
    /// <param name="count"> Number of elements to remove   </param>
    /// <returns> Number of remaining elements </returns>
    public unsafe int RemoveHistoryElements( int count )
    {
      // Returns how many elements remain.
      return RewindHistory_RemoveHistoryElements_i( _pHistory, count );
    }

    /// <summary>
    /// Wrapper for RewindHistory::Draw.  Called to draw the thumbnail images
    /// provided the renderer is supplied.
    /// </summary>
    public unsafe void Draw( CameraParameters camera  )
    {
      RewindHistory_Draw_Cam ( _pHistory, camera.op_Implicit() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::UpdateThumbnails
    ///  Used to reformat the thumbnails provided the renderer
    /// is supplied.
    /// </summary>
    public unsafe void UpdateThumbnails()
    {
      RewindHistory_UpdateThumbnails(_pHistory);
    }

    /// <summary>
    /// Wrapper for RewindHistory::BeginElementRecord
    /// </summary>
    /// <param name="elementCamera"> the camera parameters for this element  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool BeginElementRecord( CameraParameters elementCamera )
    {
      return RewindHistory_BeginElementRecord_Cam( _pHistory, elementCamera.op_Implicit() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::EndElementRecord
    /// </summary>
    /// <param name="elementCamera"> the camera parameters for this element  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool EndElementRecord( CameraParameters elementCamera )
    {
      return RewindHistory_EndElementRecord_Cam( _pHistory, elementCamera.op_Implicit() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::AddElementSubrecord
    /// </summary>
    /// <param name="elementCamera"> the camera parameters for this subrecord  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool AddElementSubrecord( CameraParameters elementCamera )
    {
      return RewindHistory_AddElementSubrecord_Cam( _pHistory, elementCamera.op_Implicit() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::UpdateLastElement
    /// </summary>
    /// <param name="elementCamera"> the camera parameters for the last element  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool UpdateLastElement( CameraParameters elementCamera )
    {
      return RewindHistory_UpdateLastElement_Cam( _pHistory, elementCamera.op_Implicit() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::UpdateCurrentElement
    /// </summary>
    /// <param name="elementCamera"> the camera parameters for the current element  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool UpdateCurrentElement( CameraParameters elementCamera )
    {
      return RewindHistory_UpdateCurrentElement_Cam( _pHistory, elementCamera.op_Implicit() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::ShiftBackOneElement
    /// </summary>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool ShiftBackOneElement()
    {
      return RewindHistory_ShiftBackOneElement( _pHistory );
    }

    /// <summary>
    /// Wrapper for RewindHistory::GetCurrentElementIndex
    /// </summary>
    public unsafe int GetCurrentElementIndex()
    {
      return RewindHistory_GetCurrentElementIndex( _pHistory );
    }

    /// <summary>
    /// Wrapper for RewindHistory::SetCurrentElementIndex
    /// </summary>
    /// <param name="index"> index of the element to make current  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool SetCurrentElementIndex( int index )
    {
      return RewindHistory_SetCurrentElementIndex_i( _pHistory, index );
    }

    /// <summary>
    /// Wrapper for RewindHistory::GetElementCount
    /// </summary>
    public unsafe int ElementCount
    {
      get
      {
        return RewindHistory_GetElementCount( _pHistory );
      }
    }

    /// <summary>
    /// Wrapper for RewindHistory::GetElementCamera
    /// </summary>
    /// <param name="index"> index of the element  </param>
    /// <param name="camera"> receives the camera of the element  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool GetElementCamera( int index, CameraParameters camera )
    {
      // The camera must be writable because the native side copies into it; a read-only
      // CameraParameters throws here.
      return RewindHistory_GetElementCamera_i_Cam( _pHistory, index, camera.nativeRef() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::GetTransitionCamera
    /// </summary>
    /// <param name="camera"> receives the transition camera  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool GetTransitionCamera( CameraParameters camera )
    {
      return RewindHistory_GetTransitionCamera_Cam( _pHistory, camera.nativeRef() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::GetInterpolatedCamera
    /// </summary>
    /// <param name="camera"> receives the interpolated camera  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool GetInterpolatedCamera( CameraParameters camera )
    {
      return RewindHistory_GetInterpolatedCamera_Cam( _pHistory, camera.nativeRef() );
    }

    /// <summary>
    /// Wrapper for RewindHistory::IsTimelineOpen
    /// </summary>
    /// <returns> true if the timeline is currently open, false otherwise  </returns>
    public unsafe bool IsTimelineOpen
    {
      [ return : MarshalAs( UnmanagedType.U1 ) ]
      get
      {
        return RewindHistory_IsTimelineOpen(_pHistory);
      }
    }

    /// <summary>
    /// Wrapper for RewindHistory::IsTimelineEmpty
    /// indicates if the timeline has begun recording or not.
    /// </summary>
    public unsafe bool IsTimelineEmpty 
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return RewindHistory_IsTimelineEmpty(_pHistory);
        }
    }


    /// <summary>
    /// Wrapper for RewindHistory::SetThumbnailSize
    /// </summary>
    /// <param name="size"> thumbnail width and height in virtual units  </param>
    public unsafe float ThumbnailSize
    {
      set 
      {
        // The float is passed to a native function whose name ends in _dd.
        RewindHistory_SetThumbnailSize_dd( _pHistory, value);
      }
    }

    /// <summary>
    /// Wrapper for RewindHistory::SetThumbnailGapSize
    /// </summary>
    /// <param name="size"> gap between thumbnails in virtual units  </param>
    public unsafe float ThumbnailGapSize
    {
      set
      {
        RewindHistory_SetThumbnailGapSize_dd( _pHistory, value);
      }
    }

    /// <summary>
    /// Wrapper for RewindHistory::SetViewportSize
    /// </summary>
    /// <param name="viewportWidth">Width of the viewport in pixels</param>
    /// <param name="viewportHeight">Height of the viewport in pixels</param>
    public unsafe void SetViewportSize(int viewportWidth, int viewportHeight)
    {
      RewindHistory_SetViewportSize_ii(_pHistory, viewportWidth, viewportHeight);
    }

    /// <summary>
    /// Wrapper for RewindHistory::AddObserver
    /// </summary>
    /// <param name="observer"> the managed implemented observer object  </param>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    public unsafe bool AddObserver( RewindHistoryObserver observer )
    {
      // The history keeps the native observer pointer, so call RemoveObserver before disposing the
      // observer.
      return RewindHistory_AddObserver_Observer ( _pHistory, RewindHistoryObserver.op_Implicit(observer) );
    }

    /// <summary>
    /// Wrapper for RewindHistory::RemoveObserver
    /// </summary>
    public unsafe void RemoveObserver (  RewindHistoryObserver observer )
    {
      RewindHistory_RemoveObserver_Observer( _pHistory, RewindHistoryObserver.op_Implicit(observer) );
    }

    /// <summary>
    /// Clean up managed object, too and ensure we don't delete
    /// anything twice in dispose and again in finalize
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool b )
    {
      if ( b )
      {
        // Same release path as DestroyNative: only an owned history is freed, and the pointer is
        // nulled so this runs once.
        if (_pHistory!=null && _mpParent==null)
        {
          AutoCam.RewindHistory* n = _pHistory;
          RewindHistory_destructor( n );
          // Ensure underlying memory is freed.
          operator_delete (n);
          _pHistory = null;
        }
      }
      else
      {
        ReleaseNative();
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

    /// <summary>
    /// Releases the native object when Dispose was not called.
    /// </summary>
    ~RewindHistory()
    {
      Dispose ( false );
    }
    

  }

  /// <summary>
  /// This abstract class implements a wrapper for the ShotEditor from native labor.  The
  /// bulk-style methods are abstract in anticipation that many of which might require casting.
  /// Instead, each abstract method drops to a protected method layer which takes the raw
  /// boolean type.  Some methods have more complex signatures, as well as a user side test
  /// described in the comments
  /// </summary>
  abstract public partial class ShotEditor : System.IDisposable
  {
    private unsafe ShotEditorNative* _pEditor;

    #region Uncasted Protected Abstract methods

    /// <summary>
    /// Wrapper for ShotEditor::SetVisible.  Assumes a managed type for the visible
    /// argument (DO NOT CAST).  Instead method is marked as protected and layered
    /// with a version that takes a "raw" boolean value in the MarshalAs attribute
    /// form.
    /// </summary>
    /// <param name="visible"> Whether or not the user interface should be made visible </param>
    /// <returns>true if the user inteface was successfully made visible, false otherwise </returns>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    protected abstract bool SetVisible( [ MarshalAs( UnmanagedType.U1 ) ] bool visible );

    /// <summary>
    /// Wrapper for ShotEditor::UpdateData.  Assumes a managed type for the visible
    /// argument (DO NOT CAST).  Instead method is marked as protected and layered
    /// with a version that takes a "raw" boolean value in the MarshalAs attribute
    /// form.
    /// </summary>
    /// <param name="saveAndValidate"> Whether or not the data should be written to the native widget
    /// without saving, or alternatively, if the data should be read from the form </param>
    /// <returns> true if the data was successfully processed, false otherwise </returns>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    protected abstract bool UpdateData( [ MarshalAs( UnmanagedType.U1 ) ] bool saveAndValidate );

    #endregion // Uncasted Protected method declarations

    #region Wrapped Functions
    /// <summary>
    /// Function for setting shot parameters, should only be called when the calling
    /// window should modify the shot parameters UI. For example, if a shot is
    /// selected but we shouldn't show the shot editor.
    /// </summary>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    internal bool SetVisibleInt( [ MarshalAs( UnmanagedType.U1 ) ] bool visible )
    {
      // The internal entry point lets native callbacks reach the protected abstract override.
      return SetVisible ( visible );
    }

    /// <summary>
    /// Function for updating UI to show variables. Only shows if control is
    /// visible.
    /// Also updates the thumbnail view.
    /// override for each class that needs it
    /// </summary>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    internal bool UpdateDataInt( [ MarshalAs( UnmanagedType.U1 ) ] bool saveAndValidate )
    {
      return UpdateData ( saveAndValidate );
    }

    #endregion  // Wrapped Functions


    /// <summary>
    ///  Gets whether the editor is visible.
    /// </summary>
    public abstract bool Visible
    {
      [ return : MarshalAs( UnmanagedType.U1 ) ]
      get;
    }

    /// <summary>
    /// Wrapper for ShotEditor::RunPreview.
    /// </summary>
    public abstract bool IsPreviewing
    {
      [ param : MarshalAs( UnmanagedType.U1 ) ]
      set;
    }

    /// <summary>
    /// Wrapper for ShotEditor::RecordWalk.
    /// </summary>
    public abstract bool IsRecordingWalk
    {
      [ param : MarshalAs( UnmanagedType.U1 ) ]
      set;
    }

    /// <summary>
    /// Cast operator - use when you intend to pass the managed wrapper object
    /// to an unmanaged function that requires an unwrapped pointer to native.
    /// </summary>
    internal unsafe AutoCam.ShotEditor * op_Implicit()
    {
      return (AutoCam.ShotEditor *)_pEditor;
    }

    /// <summary>
    /// Wrapper for ShotEditor::sequence_p.
    /// </summary>
    protected unsafe Sequence Sequence_P
    {
      get
      {
        AutoCam.Sequence* n = __AutoCam_ShotEditor_Sequence_P_get(
            (AutoCam.ShotEditor *)_pEditor);
        // The Sequence borrows native memory that the editor owns, with the editor as its parent.
        return new Sequence( this, n );
      }
    }

    /// <summary>
    /// Wrapper for ShotEditor::thumbnail.
    /// </summary>
    protected unsafe DynamicIcon2D Thumbnail
    {
      get
      {
        AutoCam.DynamicIcon2D* n = __AutoCam_ShotEditor_Thumbnail_get(
            (AutoCam.ShotEditor *)_pEditor);
        // The DynamicIcon2D is created with the editor as parent, so disposing it never frees the
        // editor's thumbnail.
        return new DynamicIcon2D( this, n );
      }
    }

    /// <summary>
    /// Wrapper for ShotEditor::PreviewShot.
    /// </summary>
    protected unsafe void PreviewShot( [ MarshalAs( UnmanagedType.U1 ) ] bool looped )
    {
      ShotEditor_PreviewShot(
            (AutoCam.ShotEditor *)_pEditor, looped );
    }

    /// <summary>
    /// Wrapper for ShotEditor::ResetCamera.
    /// </summary>
    protected unsafe void ResetCamera()
    {
      ShotEditor_ResetCamera(
            (AutoCam.ShotEditor *)_pEditor );
    }



    /// <summary>
    /// Wrapper for ShotEditor::ResetParameters.
    /// </summary>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    protected unsafe bool ResetParameters()
    {
      return ShotEditor_ResetParameters(
            (AutoCam.ShotEditor *)_pEditor );
    }

    /// <summary>
    /// Wrapper for ShotEditor::CanRecordWalk.
    /// </summary>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    protected unsafe bool CanRecordWalk()
    {
      return ShotEditor_CanRecordWalk(
            (AutoCam.ShotEditor *)_pEditor );
    }

    /// <summary>
    /// Wrapper for ShotEditor::RecordWalk.
    /// </summary>
    protected unsafe void RecordWalk()
    {
      ShotEditor_RecordWalk(
            (AutoCam.ShotEditor *)_pEditor );
    }

    /// <summary>
    /// Wrapper for ShotEditor::isRecordingWalk.
    /// </summary>
    [ return : MarshalAs( UnmanagedType.U1 ) ]
    protected unsafe bool GetIsRecordingWalk()
    {
      return ShotEditor_GetIsRecordingWalk(
            (AutoCam.ShotEditor *)_pEditor );
    }

    /// <summary>
    /// Wrapper for ShotEditor::CancelRecordWalk.
    /// </summary>
    protected unsafe void CancelRecordWalk()
    {
      ShotEditor_CancelRecordWalk(
            (AutoCam.ShotEditor *)_pEditor );
    }

    /// <summary>
    /// Private Remove method used by the destructor
    /// </summary>
    private void DestroyNative()
    {
      ReleaseNative ();
    }

    /// <summary>
    /// Wrapper for ShotEditor::SetStoryBoard
    /// </summary>
    public unsafe void SetStoryboard( Storyboard storyboard )
    {
      ShotEditor_SetStoryboard_Storyboard(
            (AutoCam.ShotEditor *)_pEditor,
            storyboard.op_Implicit());
    }

    /// <summary>
    /// Wrapper for ShotEditor::GetShot
    /// </summary>
    /// <returns> Returns the shot being actively edited  </returns>
    public unsafe ShotSpecification GetShot()
    {
      // The shot is borrowed from the editor and is valid only while the editor is.
      return new ShotSpecification
        (this, ShotEditor_GetShot(
            (AutoCam.ShotEditor *)_pEditor));
    }

    /// <summary>
    /// Wrapper for ShotEditor::SaveChanges
    /// </summary>
    public unsafe void SaveChanges()
    {
      ShotEditor_SaveChanges((AutoCam.ShotEditor *)_pEditor);

    }

    /// <summary>
    /// Clean up managed object, too and ensure we don't delete
    /// anything twice in dispose and again in finalize
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool b )
    {
      if ( b )
      {
        ReleaseNative ();
      }
      else
      {
        ReleaseNative();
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

    /// <summary>
    /// Releases the native object when Dispose was not called.
    /// </summary>
    ~ShotEditor()
    {
      Dispose ( false );
    }
  }
}

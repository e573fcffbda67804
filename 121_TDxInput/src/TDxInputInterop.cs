namespace TDxInput {
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    ///The interface for connections to 3Dconnexion devices
    ///</summary>
    [TypeLibType(((short)(4160)))]
    [Guid("CB3BF65E-0816-482A-BB11-64AF1E837812")]
    [ComImport()]
    public interface ISimpleDevice {
        
        /// <summary>
        ///Connects to the device driver
        ///</summary>
        [DispId(1)]
        void Connect();
        
        /// <summary>
        ///Disconnects from the device driver
        ///</summary>
        [DispId(2)]
        void Disconnect();
        
        /// <summary>
        ///Loads settings from a specified .xml file. 3Dconnexion profile editor (3DxConfig) can create and save these types of settings. If no settings are loaded, settings from the currently selected profile will be used (as set in 3Dconnexion Control Panel).
        ///</summary>
        /// <param name="PreferencesName">Full path to the configuration .xml file.</param>
        [DispId(7)]
        void LoadPreferences([MarshalAs(UnmanagedType.BStr)] [In()] string PreferencesName);
    }
    
    #region ISimpleDeviceEvents_Interfaces

    /// <summary>
    ///The Sample device events
    ///</summary>
    internal interface _ISimpleDeviceEvents_Event {
        
        /// <summary>
        ///Implement this event type in your application to be notified that your application is about to detach from the device. The driver is about to automatically detach for all applications. Upon termination of this event the drive will reattach for all applications with the same settings as before.
        ///</summary>
        void add_DeviceChange(_ISimpleDeviceEvents_DeviceChangeEventHandler handler);
        
        /// <summary>
        ///Implement this event type in your application to be notified that your application is about to detach from the device. The driver is about to automatically detach for all applications. Upon termination of this event the drive will reattach for all applications with the same settings as before.
        ///</summary>
        void remove_DeviceChange(_ISimpleDeviceEvents_DeviceChangeEventHandler handler);
    }
    
    /// <summary>
    ///Sample Device Events
    ///</summary>
    [TypeLibType(((short)(4096)))]
    [Guid("8FE3A216-E235-49A6-9136-F9D81FDADEF5")]
    [InterfaceType(((short)(2)))]
    [ComImport()]
    public interface _ISimpleDeviceEvents {
        
        /// <summary>
        /// This is a dispatch interface (InterfaceType 2), so the source calls by DispId rather
        /// than by slot order. Changing the DispId stops events from being delivered.
        /// </summary>
        [DispId(1)]
        void DeviceChange([In()] int reserved);
    }
    
    /// <summary>
    ///Represents the method that handles the DeviceChange event of the TDxInput.ISimpleDevice class.
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _ISimpleDeviceEvents_DeviceChangeEventHandler([In()] int reserved);
    

    /// <summary>
    /// One instance exists per subscribed handler. ClassInterfaceType.None keeps any class
    /// interface from being generated, so COM callers reach only the events interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ISimpleDeviceEvents_SinkHelper : _ISimpleDeviceEvents {

        public _ISimpleDeviceEvents_DeviceChangeEventHandler m_DeviceChangeDelegate;

        /// <summary>
        /// This is the cookie returned by Advise. remove must pass it to Unadvise to end this
        /// helper's subscription, so it has to be stored before the helper goes into the list.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// This is called by the COM event source. A null delegate makes the event a no-op instead
        /// of throwing back into the source.
        /// </summary>
        public void DeviceChange(int reserved)  {
            if (this.m_DeviceChangeDelegate != null) {
                this.m_DeviceChangeDelegate(reserved);
            }
        }

        /// <summary>
        /// The constructor is internal, so sink helpers are created only inside this assembly. Both
        /// fields start empty and are filled in by add after Advise.
        /// </summary>
        internal _ISimpleDeviceEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_DeviceChangeDelegate = null;
        }
    }

    internal sealed partial class _ISimpleDeviceEvents_EventProvider : _ISimpleDeviceEvents_Event, System.IDisposable {

        /// <summary>
        /// This is kept for the provider's lifetime, because every Init after a release looks the
        /// connection point up here again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Every helper in this list holds a live cookie on m_ConnectionPoint. The list is null
        /// exactly when m_ConnectionPoint is null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        // Init Connection Point
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint FoundCP = null;
            System.Guid guid = new System.Guid(new byte[] {
                        22,
                        162,
                        227,
                        143,
                        53,
                        226,
                        166,
                        73,
                        145,
                        54,
                        249,
                        216,
                        31,
                        218,
                        222,
                        245});
            // FindConnectionPoint in ComTypes reports a failing HRESULT as an exception, not a
            // return code. Sink helpers are later passed to Advise on this point, so it must be
            // one whose outgoing interface the sink helper implements.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out FoundCP);
            this.m_ConnectionPoint = FoundCP;
            // Init creates a new list each time it runs, so the list always belongs to the current
            // connection point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_DeviceChange(_ISimpleDeviceEvents_DeviceChangeEventHandler h) {
            // Locking on this serialises add and remove, because both read and replace
            // m_ConnectionPoint and m_aEventSinkHelpers.
            lock(this)
            {
                // The connection point is looked up lazily on the first subscription. If
                // FindConnectionPoint throws, m_ConnectionPoint stays null and the next add
                // retries Init.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _ISimpleDeviceEvents_SinkHelper EventSinkHelper = new _ISimpleDeviceEvents_SinkHelper();
                int dwCookie = 0;
                // Advise runs before the delegate is assigned. If Advise throws, the helper never
                // reaches the list, so the list and the live subscriptions stay in step. An event
                // that arrives between Advise and the assignment finds a null delegate and is
                // dropped.
                this.m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_DeviceChangeDelegate = h;
                this.m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        
        public void remove_DeviceChange(_ISimpleDeviceEvents_DeviceChangeEventHandler h) {
            lock(this)
            {
                // A null list means nothing is subscribed, either because add never ran or because
                // the last handler was removed. Removing an unknown handler does nothing.
                if ((this.m_aEventSinkHelpers != null)) {
                    int icnt = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < icnt); i++) {
                        _ISimpleDeviceEvents_SinkHelper EventSinkHelper = ((_ISimpleDeviceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate Equals compares target and method list, so a newly created
                        // delegate for the same method on the same object still matches.
                        if (((EventSinkHelper.m_DeviceChangeDelegate != null) 
                                    && EventSinkHelper.m_DeviceChangeDelegate.Equals(h))) {
                            // The entry is removed before Unadvise, so if Unadvise throws, the
                            // helper is already gone from the list and will not be matched again.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // icnt is the count from before RemoveAt, so icnt <= 1 means the list
                            // is now empty. Only then is the connection point released and the
                            // list discarded.
                            if ((icnt <= 1)) {
                                // Releasing the runtime wrapper here means the next add call finds
                                // m_ConnectionPoint null and runs Init again, which fetches a
                                // fresh connection point and list.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first matching helper is removed. A handler added twice has
                            // two helpers and two cookies, so it needs two remove calls. The loop
                            // must also stop here, because RemoveAt has shifted the indices and
                            // made icnt stale.
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when the source object does not support
        /// IConnectionPointContainer. Nothing is advised until the first add call.
        /// </summary>
        public _ISimpleDeviceEvents_EventProvider(object sourceComObject) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(sourceComObject));
        }

        /// <summary>
        /// SuppressFinalize comes after Finalize, so the cleanup runs once here and the finalizer
        /// thread does not repeat it.
        /// </summary>
        public void Dispose() {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    #endregion
    
    #region IKeyboardEvents_Interfaces

    /// <summary>
    ///Defines a KeyDown event, which is fired when a key is pressed.
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _IKeyboardEvents_KeyDownEventHandler([In()] int keyCode);
    
    /// <summary>
    ///Defines a KeyUp event, which is fired when a key is released.
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _IKeyboardEvents_KeyUpEventHandler([In()] int keyCode);
    
    /// <summary>
    ///Occurs when keys on peripheral devices are pressed or released. This interface is implemented by 3Dconnexion devices.
    ///</summary>
    [TypeLibType(((short)(4096)))]
    [Guid("6B6BB0A8-4491-40CF-B1A9-C15A801FE151")]
    [InterfaceType(((short)(2)))]
    [ComImport()]
    public interface _IKeyboardEvents {
        
        /// <summary>
        /// This is matched by DispId on the dispatch interface. KeyDown must stay 1 and KeyUp 2, or
        /// presses and releases are delivered to the wrong method.
        /// </summary>
        [DispId(1)]
        void KeyDown([In()] int keyCode);
        
        /// <summary>
        /// DispId 2 routes releases here. It must not clash with KeyDown's 1.
        /// </summary>
        [DispId(2)]
        void KeyUp([In()] int keyCode);
    }

    /// <summary>
    ///The events for the keyboard of a 3Dconnexion device
    ///</summary>
    internal interface _IKeyboardEvents_Event {
        
        /// <summary>
        ///An event of the type KeyDown. This event occurs when a key of the 3Dconnexion keyboard is pressed.
        ///</summary>
        void add_KeyDown(_IKeyboardEvents_KeyDownEventHandler handler);
        
        /// <summary>
        ///An event of the type KeyDown. This event occurs when a key of the 3Dconnexion keyboard is pressed.
        ///</summary>
        void remove_KeyDown(_IKeyboardEvents_KeyDownEventHandler handler);
        
        /// <summary>
        ///An event of the type KeyUp. This event occurs when a key of the 3Dconnexion keyboard is released.
        ///</summary>
        void add_KeyUp(_IKeyboardEvents_KeyUpEventHandler handler);
        
        /// <summary>
        ///An event of the type KeyUp. This event occurs when a key of the 3Dconnexion keyboard is released.
        ///</summary>
        void remove_KeyUp(_IKeyboardEvents_KeyUpEventHandler handler);
    }
    

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IKeyboardEvents_SinkHelper : _IKeyboardEvents {

        /// <summary>
        /// Each helper has only one of these two delegates set, depending on whether add_KeyDown or
        /// add_KeyUp created it.
        /// </summary>
        public _IKeyboardEvents_KeyDownEventHandler m_KeyDownDelegate;

        public _IKeyboardEvents_KeyUpEventHandler m_KeyUpDelegate;

        public int m_dwCookie;

        public void KeyDown(int keyCode)  {
            if (this.m_KeyDownDelegate != null) {
                this.m_KeyDownDelegate(keyCode);
            }
        }

        public void KeyUp(int keyCode)  {
            if (this.m_KeyUpDelegate != null) {
                this.m_KeyUpDelegate(keyCode);
            }
        }

        internal _IKeyboardEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_KeyDownDelegate = null;
            this.m_KeyUpDelegate = null;
        }
    }

    internal sealed partial class _IKeyboardEvents_EventProvider : _IKeyboardEvents_Event, System.IDisposable {

        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Init Connection Point
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint FoundCP = null;
            System.Guid guid = new System.Guid(new byte[] {
                        168,
                        176,
                        107,
                        107,
                        145,
                        68,
                        207,
                        64,
                        177,
                        169,
                        193,
                        90,
                        128,
                        31,
                        225,
                        81});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out FoundCP);
            this.m_ConnectionPoint = FoundCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_KeyDown(_IKeyboardEvents_KeyDownEventHandler h) {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Each subscription gets its own sink helper and cookie. One handler added twice
                // is therefore called twice per event.
                _IKeyboardEvents_SinkHelper EventSinkHelper = new _IKeyboardEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_KeyDownDelegate = h;
                this.m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        
        public void remove_KeyDown(_IKeyboardEvents_KeyDownEventHandler h) {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null)) {
                    int icnt = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < icnt); i++) {
                        _IKeyboardEvents_SinkHelper EventSinkHelper = ((_IKeyboardEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((EventSinkHelper.m_KeyDownDelegate != null) 
                                    && EventSinkHelper.m_KeyDownDelegate.Equals(h))) {
                            // KeyDown and KeyUp helpers share this one list and connection point,
                            // so icnt counts both kinds. The connection point is released only
                            // when no subscription of either kind remains.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if ((icnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        public void add_KeyUp(_IKeyboardEvents_KeyUpEventHandler h) {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Only m_KeyUpDelegate is set on this helper, so its KeyDown calls find a null
                // delegate and do nothing.
                _IKeyboardEvents_SinkHelper EventSinkHelper = new _IKeyboardEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_KeyUpDelegate = h;
                this.m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        
        public void remove_KeyUp(_IKeyboardEvents_KeyUpEventHandler h) {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null)) {
                    int icnt = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < icnt); i++) {
                        _IKeyboardEvents_SinkHelper EventSinkHelper = ((_IKeyboardEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((EventSinkHelper.m_KeyUpDelegate != null) 
                                    && EventSinkHelper.m_KeyUpDelegate.Equals(h))) {
                            // The KeyUp helpers sit in the same list as the KeyDown helpers. Only
                            // helpers whose m_KeyUpDelegate equals h can match here, because each
                            // helper carries just one delegate.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if ((icnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// This casts the source the same way as the device provider. No connection point is looked
        /// up until a KeyDown or KeyUp handler is added.
        /// </summary>
        public _IKeyboardEvents_EventProvider(object sourceComObject) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(sourceComObject));
        }

        /// <summary>
        /// The order matches the device provider: clean up first, then suppress finalization so it
        /// is not repeated.
        /// </summary>
        public void Dispose() {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    #endregion
    
    #region ISensorEvents_Interfaces

    /// <summary>
    ///Defines a SensorInput event, which is fired when a sensor moves.
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _ISensorEvents_SensorInputEventHandler();
    
    /// <summary>
    ///Occurs when a device's sensor moves. This interface is implemented by 3Dconnexion devices.
    ///</summary>
    [TypeLibType(((short)(4096)))]
    [Guid("E6929A4A-6F41-46C6-9252-A8CC53472CB1")]
    [InterfaceType(((short)(2)))]
    [ComImport()]
    public interface _ISensorEvents {
        
        /// <summary>
        /// The dispatch source calls SensorInput by DispId 1. The event carries no arguments, so
        /// handlers read the device state themselves.
        /// </summary>
        [DispId(1)]
        void SensorInput();
    }
    

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ISensorEvents_SinkHelper : _ISensorEvents {

        public _ISensorEvents_SensorInputEventHandler m_SensorInputDelegate;

        public int m_dwCookie;

        public void SensorInput()  {
            if (this.m_SensorInputDelegate != null) {
                this.m_SensorInputDelegate();
            }
        }

        internal _ISensorEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_SensorInputDelegate = null;
        }
    }

    /// <summary>
    ///Sensor Events of the Device class
    ///</summary>
    internal interface _ISensorEvents_Event {
        
        /// <summary>
        ///A event of the type SensorInput. This eventoccurs when the sensor of the input peripheral device is changed
        ///</summary>
        void add_SensorInput(_ISensorEvents_SensorInputEventHandler handler);
        
        /// <summary>
        ///A event of the type SensorInput. This eventoccurs when the sensor of the input peripheral device is changed
        ///</summary>
        void remove_SensorInput(_ISensorEvents_SensorInputEventHandler handler);
    }

    internal sealed partial class _ISensorEvents_EventProvider : _ISensorEvents_Event, System.IDisposable {

        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Init Connection Point
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint FoundCP = null;
            System.Guid guid = new System.Guid(new byte[] {
                        74,
                        154,
                        146,
                        230,
                        65,
                        111,
                        198,
                        70,
                        146,
                        82,
                        168,
                        204,
                        83,
                        71,
                        44,
                        177});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out FoundCP);
            this.m_ConnectionPoint = FoundCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// This follows the same pattern as the other providers: lazy Init, Advise, then store the
        /// cookie and delegate under the lock.
        /// </summary>
        public void add_SensorInput(_ISensorEvents_SensorInputEventHandler h) {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _ISensorEvents_SinkHelper EventSinkHelper = new _ISensorEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_SensorInputDelegate = h;
                this.m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        
        /// <summary>
        /// Here the list holds only SensorInput helpers, so icnt &lt;= 1 releases the connection
        /// point as soon as the last sensor handler is removed.
        /// </summary>
        public void remove_SensorInput(_ISensorEvents_SensorInputEventHandler h) {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null)) {
                    int icnt = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < icnt); i++) {
                        _ISensorEvents_SinkHelper EventSinkHelper = ((_ISensorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((EventSinkHelper.m_SensorInputDelegate != null) 
                                    && EventSinkHelper.m_SensorInputDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if ((icnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// This casts the source the same way as the other providers. The connection point is
        /// looked up only on the first add_SensorInput call.
        /// </summary>
        public _ISensorEvents_EventProvider(object sourceComObject) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(sourceComObject));
        }

        /// <summary>
        /// The order matches the other providers: clean up first, then suppress finalization so it
        /// is not repeated.
        /// </summary>
        public void Dispose() {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    #endregion
    
    /// <summary>
    ///A 3Dconnexion device, implemented as CoClass, which implements the ISimpleDevice interface and the TDxInput._ISimpleDeviceEvents events.
    ///</summary>
    [TypeLibType(((short)(2)))]
    [Guid("82C5AB54-C92C-4D52-AAC5-27E25E22604C")]
    [ClassInterface(((short)(0)))]
    [ComSourceInterfaces("TDxInput._ISimpleDeviceEvents\0\0")]
    [ComImport()]
    public class DeviceClass : ISimpleDevice, Device, _ISimpleDeviceEvents_Event {
        
        /// <summary>
        ///Connects to the device driver
        ///</summary>
        [DispId(1)]
        public virtual extern void Connect();
        
        /// <summary>
        ///Disconnects from the device driver
        ///</summary>
        [DispId(2)]
        public virtual extern void Disconnect();
        
        /// <summary>
        ///Loads settings from a specified .xml file. 3Dconnexion profile editor (3DxConfig) can create and save these types of settings. If no settings are loaded, settings from the currently selected profile will be used (as set in 3Dconnexion Control Panel).
        ///</summary>
        /// <param name="PreferencesName">Full path to the configuration .xml file.</param>
        [DispId(7)]
        public virtual extern void LoadPreferences([MarshalAs(UnmanagedType.BStr)] [In()] string PreferencesName);
        
        // The event members of the source interface; the runtime forwards them to the COM object.
        public virtual extern void add_DeviceChange(_ISimpleDeviceEvents_DeviceChangeEventHandler handler);
        public virtual extern void remove_DeviceChange(_ISimpleDeviceEvents_DeviceChangeEventHandler handler);
    }
    
    /// <summary>
    ///Implementation of the IKeyboard interface. Allows access to the state of keyboard keys. Checks status of keyboard keys.
    ///</summary>
    [TypeLibType(((short)(4160)))]
    [Guid("D6F968E7-2993-48D7-AF24-8B602D925B2C")]
    [ComImport()]
    public interface IKeyboard {
        
        /// <summary>
        ///Retrieves the string representing the label of a key.
        ///</summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetKeyLabel([In()] int key);
        
        /// <summary>
        ///Retrieves the string representing the name of a key.
        ///</summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetKeyName([In()] int key);
        
        /// <summary>
        ///Checks if a key is currently pressed.
        ///</summary>
        [DispId(6)]
        bool IsKeyDown([In()] int key);
        
        /// <summary>
        ///Checks if a key is currently released.
        ///</summary>
        [DispId(7)]
        bool IsKeyUp([In()] int key);
    }
    
    /// <summary>
    ///A generic device CoClass, which implements the Keyboard, TDxInput.IKeyboard and TDxInput._IKeyboardEvents interfaces.
    ///</summary>
    [TypeLibType(((short)(1026)))]
    [Guid("25BBE090-583A-4903-A61B-D0EC629AC4EC")]
    [ClassInterface(((short)(0)))]
    [ComSourceInterfaces("TDxInput._IKeyboardEvents\0\0")]
    [ComImport()]
    public class KeyboardClass : IKeyboard, Keyboard, _IKeyboardEvents_Event {
        
        /// <summary>
        ///Retrieves the string representing the label of a key.
        ///</summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetKeyLabel([In()] int key);
        
        /// <summary>
        ///Retrieves the string representing the name of a key.
        ///</summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetKeyName([In()] int key);
        
        /// <summary>
        ///Checks if a key is currently pressed.
        ///</summary>
        [DispId(6)]
        public virtual extern bool IsKeyDown([In()] int key);
        
        /// <summary>
        ///Checks if a key is currently released.
        ///</summary>
        [DispId(7)]
        public virtual extern bool IsKeyUp([In()] int key);
        
        // The event members of the source interface; the runtime forwards them to the COM object.
        public virtual extern void add_KeyDown(_IKeyboardEvents_KeyDownEventHandler handler);
        public virtual extern void remove_KeyDown(_IKeyboardEvents_KeyDownEventHandler handler);
        public virtual extern void add_KeyUp(_IKeyboardEvents_KeyUpEventHandler handler);
        public virtual extern void remove_KeyUp(_IKeyboardEvents_KeyUpEventHandler handler);
    }
    
    /// <summary>
    ///Provides information about the device of the TDx Input library
    ///</summary>
    [TypeLibType(((short)(4160)))]
    [Guid("00612962-8FB6-47B2-BF98-4E8C0FF5F559")]
    [ComImport()]
    public interface ITDxInfo {
        
        /// <summary>
        ///Returns the name of the revision version
        ///</summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RevisionNumber();
    }
    
    /// <summary>
    ///The TDxInfo Class
    ///</summary>
    [TypeLibType(((short)(2)))]
    [Guid("1A960ECE-0E57-4A68-B694-8373114F1FF4")]
    [ClassInterface(((short)(0)))]
    [ComImport()]
    public class TDxInfoClass : ITDxInfo, TDxInfo {
        
        /// <summary>
        ///Returns the name of the revision version
        ///</summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string RevisionNumber();
    }
}

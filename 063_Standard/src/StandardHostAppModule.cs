using System;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.UI.Hosts.Objects.Standard;
using Autodesk.Windows;

#region Interop Classes

#region StandardHostApplicationInterop

/// <summary>
/// CStandardHostApplicationInterop - UI summary.
/// </summary>
/// <remarks>
/// CStandardHostApplicationInterop - Detailed summary.
/// </remarks>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public unsafe partial struct CStandardHostApplicationInterop
{
    internal void* m_pClr;

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.DisposeApplicationInterop
    //=============================================================================
    // <summary>
    // Called when the native application object (CStandardHostApplication)
    // is being deleted and the memory is about to be freed.  This is an
    // opportunity for the managed CLR proxy to release any memory/objects
    // before the ~CStandardHostApplication destructor code is run.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void OnDeleteInteropClass();
    internal unsafe void DisposeApplicationInterop()
    {
        // "The infamous UICWrapper bug"
        // Down-level .NET framework apps release the native C++ application
        // before releasing the managed CLR proxy. The release can cause a
        // failure inside the .NET framework which the VC100 CRT will treat
        // as a debug assertion and attempt to display a dialog box.
        // The underlying crash has been that the CRT is attempting to
        // execute the unhandled exception translator in an unsafe state.
        // The fix is to prevent that translation by removing it when
        // the host application is being shutdown.
        if (System.Environment.Version.Major < 4)
        {
            // Passing zero removes any installed top-level filter for the rest of the process, so
            // this only runs on runtimes older than 4.x.
            NativeMethods.SetUnhandledExceptionFilter(IntPtr.Zero);
        }

        // Teardown order: dispose the proxy, clear the handle target, then free the handle and
        // delete the block. Freeing first would make the target lookup read a released handle.
        StandardHostApplicationProxyWrapper *pClr = (StandardHostApplicationProxyWrapper *)m_pClr;
        StandardHostApplicationProxy proxyApplication = CallbackHandle.GetApplicationProxyTarget((CallbackHandle*)pClr);
        if (proxyApplication != null)
        {
            proxyApplication.Dispose();
        }
        // The handle no longer references the proxy, so the disposed proxy is not kept alive by
        // it.
        CallbackHandle.SetApplicationProxyTarget((CallbackHandle*)pClr, null);
        if (pClr != null)
        {
            // The GC handle is freed before the native block that holds it is deleted, because
            // freeing reads the handle out of that block.
            CallbackHandle.FreeApplicationHandle((CallbackHandle*)pClr);
            ComponentDllMain.delete((void *)pClr);
        }
    }

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.InitializeApplicationProxy
    //=============================================================================
    // <summary>
    // Called during the OnInitInstance method.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] BOOL DoInitializeProxy();
    [return: MarshalAs(UnmanagedType.U1)]
    internal bool InitializeApplicationProxy()
    {
        // Stays false when no proxy is available, so the native DoInitializeProxy reports failure
        // instead of proceeding.
        bool bInitialized = false;

        var proxy = GetHostApplicationProxy();

        if (null != proxy)
        {
            // The proxy's own result is passed straight back as the native BOOL.
            bInitialized = proxy.Initialize();
        }

        return bInitialized;
    }

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.DeinitializeApplicationProxy
    //=============================================================================
    // <summary>
    // Called during the ExitInstance method.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] VOID DoUninitializeProxy();
    internal void DeinitializeApplicationProxy()
    {
        // Nothing is done when no proxy is available, so a failed or skipped initialization does
        // not make shutdown throw here.
        StandardHostApplicationProxy proxy =
            GetHostApplicationProxy();
        if (null != proxy)
        {
            proxy.Deinitialize();
        }
    }

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.EnableDocumentNavigation
    //=============================================================================
    // <summary>
    // Check to see if web, file, folder, application, and library document
    // specific navigation commands should be enabled.If enabled, double click
    // in the Recent Documents list will open the document using the standard
    // technique.If disabled, the double click event will bubble up to the Host
    // which can implement a custom behavior for opening the document (that
    // could, e.g. do nothing but allow other commands to replace this
    // functionality).
    // This returns TRUE to enable document navigation.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] BOOL DoEnableDocumentNavigation();
    [return: MarshalAs(UnmanagedType.U1)]
    internal bool EnableDocumentNavigation()
    {
        // The returned proxy is not used; only the static Application is read after this call.
        GetHostApplicationProxy();

        return (StandardHostApplicationProxy.Application.ServiceManager.
                    ApplicationService.EnableDocumentNavigation());
    }

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.EnableDocumentDrop
    //=============================================================================
    // <summary>
    // Check to see if dropping \ drag items into the application (eg files,
    // folders, etc) should be allowed.
    // If enabled, application drop commands will open or insert the given
    // files in the correct commends per the item type
    // If disabled, the drop event will bubble up to the Host which can
    // implement a custom behavior for opening the document.
    // This returns TRUE to enable document drop.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] BOOL DoEnableDocumentDrop();
    [return: MarshalAs(UnmanagedType.U1)]
    internal bool EnableDocumentDrop()
    {
        // The returned proxy is not used; only the static Application is read after this call.
        GetHostApplicationProxy();

        return (StandardHostApplicationProxy.Application.ServiceManager.
                    ApplicationService.EnableDocumentDrop());
    }

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.GetApplicationTimeoutDate
    //=============================================================================
    // <summary>
    // Defines timeout logic for host application. 
    // When the timeout has been reached, a message is shown to the user,
    // asking whether to continue using the product.
    // Default behavior does not timeout. 
    // Return pointer to a SYSTEMTIME structure to set 
    // product timeout to specific time. 
    // Return NULL to set product timeout 
    // to a span of time from when product was started. 
    // Only the WH fields in the SYSTEMTIME structure are significant.
    // If wHour, wMinute, wSecond, and wMilliSeconds are all 0, 
    // then no timeout will occur.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] SYSTEMTIME * DoGetTimeout();
    internal int* GetApplicationTimeoutDate()
    {
        GetHostApplicationProxy();
        // The returned pointer goes straight to native code as the SYSTEMTIME result of
        // DoGetTimeout.
        return (SystemTime.SystemTimeToNative(StandardHostApplicationProxy.Application.ServiceManager.ApplicationService.TimeoutDate));
    }

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.SetApplicationWindow
    //=============================================================================
    // <summary>
    // Callback for derived class to use the hwnd of the main frame window
    //
    // NOTE: This is a hack that Wave Controls needed for now.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void DoOnRegisterMainFrameHwnd(HWND hwnd);
    internal unsafe void SetApplicationWindow(HWND__* hwnd)
    {
        // The native HWND becomes the IntPtr that AdWindows uses as the owner of its
        // application-level UI.
        Autodesk.Windows.ComponentManager.ApplicationWindow =
            new IntPtr((void *)hwnd);
    }

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.FireApplicationIdle
    //=============================================================================
    // <summary>
    // Called when the host in an idle state.
    // This allows processing to be performed when the system is waiting for 
    // input events to be processed.
    // count    - incremental integer value indicating the number of call that 
    //            have been made since the idle state has been entered.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] BOOL DoOnIdle(LONG lCount);
    internal unsafe int FireApplicationIdle(int count)
    {
        // The returned proxy is not used; the event is raised on the static Application.
        GetHostApplicationProxy();

        var app = StandardHostApplicationProxy.Application;
        var events = app.ApplicationEvents;
        // The idle count is widened to long. The Application is passed as both sender and source.
        var eventContext = 
            new Autodesk.Catalyst.Components.Framework.Events.ApplicationEventIdleContext(
                app, 
                app,
                Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.TimingDuringEvent,
                (long)count);
        events.FireApplicationIdle(eventContext);
        // Mapped to the native BOOL: 1 asks the message loop for more idle calls, and 0 ends the
        // idle cycle.
        return eventContext.MoreIdleTimeNeeded ? 1 : 0;
    }

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.FireApplicationTimer
    //=============================================================================
    // <summary>
    // Called when the host in an idle state.
    // This allows processing to be performed when the system is waiting for 
    // input events to be processed.
    // The application can call PostMessage() using the registered main
    // frame window to get the application to call this method until
    // it returns 0 (no more idle time needed).
    // 
    // NOTE: This is a hack that Wave Controls needed.
    //       By default, after this function returns the application goes back
    //       to waiting for an application message and does not send the call
    //       back to an application again.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void DoOnKickIdle();
    internal unsafe void FireApplicationTimer()
    {
        // The returned proxy is not used; the timer event is raised on the static Application.
        GetHostApplicationProxy();

        var app = StandardHostApplicationProxy.Application;
        var events = app.ApplicationEvents;
        var eventContext = new Autodesk.Catalyst.Components.Framework.Events.ApplicationEventContext(
            app,
            app,
            Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.TimingDuringEvent);
        // No result is returned, so handlers cannot request further calls through this path.
        events.FireApplicationTimer(eventContext);
    }

    //=============================================================================
    // Interop.CStandardHostApplicationInterop.ShouldHideSplashScreen
    // <summary>
    // Indicates if the host wants the UIC to hide the splash screen
    // if it is visible during startup.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] BOOL DoShouldHideSplashScreen();
    internal unsafe int ShouldHideSplashScreen()
    {
        bool bResult = false;
        GetHostApplicationProxy();
        // Without a command line manager the splash screen is left alone, and 0 is returned.
        var commandLineManager = StandardHostApplicationProxy.Application.CommandLineManager;
        if (commandLineManager != null)
        {
            bResult = commandLineManager.HideSplashScreen;
        }
        // Converted to 0 or 1 for the native BOOL return.
        return bResult ? 1 : 0;
    }
}

#endregion StandardHostApplicationInterop

#region StandardHostChildFrameInterop

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public unsafe partial struct CStandardHostChildFrameInterop
{
    internal void* m_pClr;

    //=============================================================================
    // Interop.CStandardHostChildFrameInterop.DisposeChildFrameInterop
    //=============================================================================
    // <summary>
    // Called when the native child frame object (CStandardHostChildFrame)
    // is being deleted and the memory is about to be freed.  This is an
    // opportunity for the managed CLR proxy to release any memory/objects
    // before the ~CStandardHostChildFrame destructor code is run.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void OnDeleteInteropClass();
    internal unsafe void DisposeChildFrameInterop()
    {
        // Same teardown order as the application interop: dispose, clear the target, free the
        // handle, delete the block.
        StandardHostChildFrameProxyWrapper* pProxy = (StandardHostChildFrameProxyWrapper *)m_pClr;
        StandardHostChildFrameProxy proxy = CallbackToken.GetChildFrameProxyTarget((CallbackToken*)pProxy);
        if (proxy != null)
        {
            proxy.Dispose();
        }
        // Cleared before the free so the handle never holds the disposed proxy.
        CallbackToken.SetChildFrameProxyTarget((CallbackToken*)pProxy, null);

        if (pProxy != null)
        {
            // The handle is released while the block that stores it is still allocated.
            CallbackToken.FreeChildFrameHandle((CallbackToken*)pProxy);
            ComponentDllMain.delete((void *)pProxy);
        }
    }

    //=============================================================================
    // Interop.CStandardHostChildFrameInterop.IncrementMouseMoveCount
    //=============================================================================
    // <summary>
    // Called before an application can process the core MFC mouse move message.
    // NOTE: there are situations where this event will not be sent due to
    //       drag processing or another component being active.
    //       So if an application needs more control it will need to use the
    //       PreTranslate event instead.
    // This allows an application to provide behavior such as inertial tool
    // palettes and mouse position snap that operates outside the standard
    // mouse down, move and up buttons process.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void DoOnMouseMove();
    internal unsafe void IncrementMouseMoveCount()
    {
        // Increment perf monitor counter
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((Autodesk.Catalyst.Components.Core.Metrics.PerformanceCounterAccumulator)
                Autodesk.Catalyst.Components.Framework.Metrics.NumberOfMouseMoves.Instance).Increment();
        }
    }

    //=============================================================================
    // Interop.CStandardHostChildFrameInterop.TickMouseMoveRate
    //=============================================================================
    // <summary>
    // Called when a mouse move message has been detected but the underlying
    // host has chosen not to process the message (usually due to the UI handling
    // the event or the active applet requesting the message).
    //
    // NOTE - This is used to measure the number of mouse
    // moves that will be ignored by Ribbon.  Then a new sclass is built
    // that replicates the two methods that decide whether or not a move is
    // ignored.  If after testing the two have the same number of ignored 
    // messages then we can replace the logic in Ribbon to use the new
    // sclass instead.  This is more efficient because Ribbon then doesn't
    // have to call back into managed code to know how to treat the mouse
    // message.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void DoOnMouseMoveIgnored();
    internal unsafe void TickMouseMoveRate()
    {
        // Increment perf monitor counter
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((Autodesk.Catalyst.Components.Core.Metrics.PerformanceCounterRate)
                Autodesk.Catalyst.Components.Framework.Metrics.RateOfMouseMovesIgnored.Instance).Tick();
        }
    }

    //=============================================================================
    // Interop.CStandardHostChildFrameInterop.ForwardChildFrameUpdate
    //=============================================================================
    // <summary>
    // Called before an application can process the core MFC mouse message.
    // This allows an application to provide behavior such as inertial tool
    // palettes and mouse position snap that operates outside the standard
    // mouse down, move and up buttons process.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void DoOnNcLMouseButtonDown();
    internal unsafe void ForwardChildFrameUpdate()
    {
        // Hook mouse move ignored in nc mouse events.  Don't need
        // to see all the other mouse messages to know that Ribbon
        // has chosen to ignore the mouse move
        DoOnMouseMoveIgnored();
    }

    //=============================================================================
    // Interop.CStandardHostChildFrameInterop.ForwardChildFrameRefresh
    //=============================================================================
    // <summary>
    // Called before an application can process the core MFC mouse message.
    // This allows an application to provide behavior such as inertial tool
    // palettes and mouse position snap that operates outside the standard
    // mouse down, move and up buttons process.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void DoOnNcLMouseButtonDblClk();
    internal unsafe void ForwardChildFrameRefresh()
    {
        // Hook mouse move ignored in nc mouse events.  Don't need
        // to see all the other mouse messages to know that Ribbon
        // has chosen to ignore the mouse move
        DoOnMouseMoveIgnored();
    }
}

#endregion StandardHostChildFrameInterop

#region StandardHostInfoCenterInterop

/// <summary>
/// Pack = 4 and sequential layout keep this struct matching the native interop class that holds the
/// proxy block pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public unsafe struct CStandardHostInfoCenterInterop
{
    internal void* m_pClr;

    //=============================================================================
    // Interop.CStandardHostInfoCenterInterop.CreateInfoCenterInterop
    // Create a CLR proxy object and prepare the interop class.
    //=============================================================================
    //----- [ctor] - (native)CStandardHostInfoCenterInterop::CStandardHostInfoCenterInterop(CStandardHostInfoCenter * pInfoCenter);
    internal unsafe CStandardHostInfoCenterInterop* CreateInfoCenterInterop(
        CStandardHostInfoCenter* pInfoCenter)
    {
        // The managed proxy is created first, so it exists before any native memory is allocated
        // for its handle block.
        StandardHostInfoCenterProxy proxyInfoCenter = 
            new StandardHostInfoCenterProxy(pInfoCenter);

        StandardHostInfoCenterProxyWrapper* pProxy;
        // Eight bytes cover the block's single pointer field on both 32-bit and 64-bit builds.
        StandardHostInfoCenterProxyWrapper* pNewWrapper = 
            (StandardHostInfoCenterProxyWrapper*)ComponentDllMain.@new(8);
        // Set only after the handle has been allocated. If allocation throws, the finally block
        // deletes the raw block so it does not leak.
        bool bAllocated = false;
        try
        {
            if (pNewWrapper != null)
            {
                CallbackCookie.AllocateInfoCenterHandle((CallbackCookie*)pNewWrapper);
                pProxy = pNewWrapper;
            }
            else
            {
                pProxy = null;
            }
            // Also reached when the allocator returned null, so the finally block never deletes a
            // null block in that case.
            bAllocated = true;
        }
        finally
        {
            if (bAllocated == false)
            {
                ComponentDllMain.delete((void *)pNewWrapper);
            }
        }
        // Storing the proxy in the GC handle keeps it reachable while only native code refers to
        // it.
        CallbackCookie.SetInfoCenterProxyTarget((CallbackCookie*)pProxy, proxyInfoCenter);
        // you are done constructing the C++ class, 
        // please now associate this class with our new C# class
        m_pClr = pProxy;

        // this is the C++ constructor and that is all I am returning
        fixed (CStandardHostInfoCenterInterop* pThis = &this)
        {
            // Returns the address of this interop struct, as the native constructor expects to
            // receive itself back.
            return pThis;
        }
    }

    //=============================================================================
    // Interop.CStandardHostInfoCenterInterop.DisposeInfoCenterInterop
    //=============================================================================
    //----- [ctor] - (native)CStandardHostInfoCenterInterop::~CStandardHostInfoCenterInterop();
    internal unsafe void DisposeInfoCenterInterop()
    {
        // Teardown mirrors creation in reverse: dispose the proxy, clear the target, then free the
        // handle and delete the 8-byte block.
        StandardHostInfoCenterProxyWrapper* pProxy = (StandardHostInfoCenterProxyWrapper*)m_pClr;
        StandardHostInfoCenterProxy proxyInfoCenter = CallbackCookie.GetInfoCenterProxyTarget((CallbackCookie*)pProxy);
        if (proxyInfoCenter != null)
        {
            proxyInfoCenter.Dispose();
        }
        // The target is cleared before the free, so the handle never references a disposed proxy.
        CallbackCookie.SetInfoCenterProxyTarget((CallbackCookie*)pProxy, null);

        if (pProxy != null)
        {
            CallbackCookie.FreeInfoCenterHandle((CallbackCookie*)pProxy);
            ComponentDllMain.delete((void *)pProxy);
        }
    }
}

#endregion StandardHostInfoCenterInterop

#region StandardHostMainFrameInterop

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public unsafe partial struct CStandardHostMainFrameInterop
{
    /// <summary>
    /// String-table resource ids for the title suffix. Educational and Education are separate usage
    /// types with separate strings.
    /// </summary>
    private const uint IDS_LICENSE_SUFFIX_EDUCATIONAL = 107;
    private const uint IDS_LICENSE_SUFFIX_EDUCATION = 108;

    internal void* m_pClr;

    //=============================================================================
    // Interop.CStandardHostMainFrameInterop.DisposeMainFrameInterop
    //=============================================================================
    // <summary>
    // Called when the native main frame object (CStandardHostMainFrame)
    // is being deleted and the memory is about to be freed.  This is an
    // opportunity for the managed CLR proxy to release any memory/objects
    // before the ~CStandardHostMainFrame destructor code is run.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void OnDeleteInteropClass();
    internal unsafe void DisposeMainFrameInterop()
    {
        // Same teardown order as the other interop classes: dispose, clear the target, free the
        // handle, delete the block.
        StandardHostMainFrameProxyWrapper *pProxy = (StandardHostMainFrameProxyWrapper*)m_pClr;
        StandardHostMainFrameProxy proxy = MainFrameHandleBlock.GetMainFrameProxyTarget((MainFrameHandleBlock*)pProxy);
        if (proxy != null)
        {
            proxy.Dispose();
        }
        // Clearing the target before the free leaves no reference to the disposed proxy.
        MainFrameHandleBlock.SetMainFrameProxyTarget((MainFrameHandleBlock*)pProxy, null);

        if (pProxy != null)
        {
            MainFrameHandleBlock.FreeMainFrameHandle((MainFrameHandleBlock*)pProxy);
            ComponentDllMain.delete((void *)pProxy);
        }
    }

    //=============================================================================
    // Interop.CStandardHostMainFrameInterop.GetKeyTipText
    //=============================================================================
    // <summary>
    // C# method to implement virtual method to gather keytip info.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] char * GetKeyTipCharSequence();
    internal unsafe char* GetKeyTipText()
    {
        // The string is copied into unmanaged memory with StringToHGlobalUni, so the native caller
        // owns the buffer and must release it with the matching HGlobal free. A null KeyTip gives
        // a null pointer.
        IntPtr ptr = Marshal.StringToHGlobalUni(ComponentManager.ApplicationMenu.KeyTip);
        return (char*)ptr.ToPointer();
    }

    //=============================================================================
    // Interop.CStandardHostMainFrameInterop.AreKeyTipsShown
    //=============================================================================
    // <summary>
    // C# method to implement virtual method to ask if keytips appear on the
    // host UI.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] bool AreKeyTipsVisible();
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe bool AreKeyTipsShown()
    {
        // Reads the global AdWindows state; it is not specific to this frame.
        return ComponentManager.AreKeyTipsVisible;
    }

    //=============================================================================
    // Interop.CStandardHostMainFrameInterop.CheckLicenseUsage
    //=============================================================================
    // <summary>
    // Configure the title string by adding a string specific to the
    // license/edition of the product.
    // 
    // This returns TRUE if the title has been updated. 
    // Be sure to edit 'title suffix' in the StringTable to work with your
    // application. It needs to have some indication of the current license/
    // edition for support purposes.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] bool DoUpdateFrameTitleFromService(CString & strTitleSuffix) const;
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe bool CheckLicenseUsage(
        NativeValue* strTitleSuffix)
    {
        // The returned proxy is not used; the service lookup goes through the static Application.
        GetHostApplicationProxy();
        var serviceLicense = StandardHostApplicationProxy.Application.
            ServiceManager.GetService(Autodesk.Catalyst.Components.Framework.Services.LicenseService.LicenseServiceType);
        // If (not) found the service
        if (serviceLicense != null)
        {
            // Each matching usage type loads its own resource id and returns true.
            Autodesk.Catalyst.Components.Framework.Services.LicenseService licenseService = (Autodesk.Catalyst.Components.Framework.Services.LicenseService)serviceLicense;
            if (licenseService != null)
            {
                // Get title from string table.
                if (licenseService.UsageTypeEnum ==
                   Autodesk.Catalyst.Components.Framework.Services.LicenseService.EnumUsageType.Educational)
                {
                    strTitleSuffix->LoadString(IDS_LICENSE_SUFFIX_EDUCATIONAL);
                    return (true);
                }
                else if (licenseService.UsageTypeEnum ==
                        Autodesk.Catalyst.Components.Framework.Services.LicenseService.EnumUsageType.Education)
                {
                    strTitleSuffix->LoadString(IDS_LICENSE_SUFFIX_EDUCATION);
                    return (true);
                }
            }
        }
        // Any other usage type, or a missing service, leaves the suffix untouched and returns
        // false, so the native title is not changed.
        return (false);
    }
}

#endregion StandardHostMainFrameInterop

#region StandardHostRibbonControlBarInterop

/// <summary>
/// Sequential layout with Pack = 4 matches the native class that stores the proxy block pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public unsafe partial struct CStandardHostRibbonControlBarInterop
{
    internal void* m_pClr;

    //=============================================================================
    // Interop.CStandardHostRibbonControlBarInterop.DisposeRibbonInterop
    //=============================================================================
    // <summary>
    // Called when the native ribbon control bar object 
    // (CStandardHostRibbonControlBar) is being deleted and the memory is 
    // about to be freed.  This is an opportunity for the managed CLR proxy to 
    // release any memory/objects before the ~CStandardHostRibbonControlBar 
    // destructor code is run.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void OnDeleteInteropClass();
    internal unsafe void DisposeRibbonInterop()
    {
        // Dispose the proxy, clear the target, free the handle, then delete the block, in that
        // order.
        StandardHostRibbonControlBarProxyWrapper* pProxy = (StandardHostRibbonControlBarProxyWrapper *)m_pClr;
        StandardHostRibbonControlBarProxy proxy = RibbonHandleBlock.GetRibbonProxyTarget((RibbonHandleBlock*)pProxy);
        if (proxy != null)
        {
            proxy.Dispose();
        }
        // Cleared first, so the handle holds no reference to the disposed ribbon proxy.
        RibbonHandleBlock.SetRibbonProxyTarget((RibbonHandleBlock*)pProxy, null);

        if (pProxy != null)
        {
            RibbonHandleBlock.FreeRibbonHandle((RibbonHandleBlock*)pProxy);
            ComponentDllMain.delete((void *)pProxy);
        }
    }
}

#endregion StandardHostRibbonControlBarInterop

#region StandardHostSupportForStatusBarInterop

/// <summary>
/// Sequential layout with Pack = 4 matches the native class that stores the proxy block pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public unsafe partial struct StandardHostSupportForStatusBarInterop
{
    internal void* m_pClr;

    //=============================================================================
    // Interop.StandardHostSupportForStatusBarInterop.DisposeStatusBarInterop
    //=============================================================================
    //----- [virtual] - (native)[protected, virtual] void OnDeleteInteropClass();
    internal unsafe void DisposeStatusBarInterop()
    {
        // Dispose the proxy, clear the target, free the handle, then delete the block, in that
        // order.
        StandardHostSupportForStatusBarProxyWrapper* pProxy = (StandardHostSupportForStatusBarProxyWrapper *)m_pClr;
        StandardHostSupportForStatusBarProxy proxy = StatusBarHandleBlock.GetStatusBarProxyTarget((StatusBarHandleBlock*)pProxy);
        if (proxy != null)
        {
            proxy.Dispose();
        }
        // Cleared first, so the handle holds no reference to the disposed status bar proxy.
        StatusBarHandleBlock.SetStatusBarProxyTarget((StatusBarHandleBlock*)pProxy, null);

        if (pProxy != null)
        {
            StatusBarHandleBlock.FreeStatusBarHandle((StatusBarHandleBlock*)pProxy);
            ComponentDllMain.delete((void *)pProxy);
        }
    }
}

#endregion StandardHostSupportForStatusBarInterop

#region StandardHostSupportForToolboxPanelInterop

/// <summary>
/// Sequential layout with Pack = 4 matches the native class that stores the proxy block pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public unsafe partial struct StandardHostSupportForToolboxPanelsInterop
{
    internal void* m_pClr;

    //=============================================================================
    // Interop.StandardHostSupportForToolboxPanelInterop.DisposeToolboxInterop
    //=============================================================================
    //----- [virtual] - (native)[protected, virtual] void OnDeleteInteropClass();
    internal unsafe void DisposeToolboxInterop()
    {
        // Dispose the proxy, clear the target, free the handle, then delete the block, in that
        // order.
        StandardHostSupportForToolboxPanelsProxyWrapper* pProxy = (StandardHostSupportForToolboxPanelsProxyWrapper *)m_pClr;
        StandardHostSupportForToolboxPanelsProxy proxy = ToolboxHandleBlock.GetToolboxProxyTarget((ToolboxHandleBlock*)pProxy);
        if (proxy != null)
        {
            proxy.Dispose();
        }
        // Cleared first, so the handle holds no reference to the disposed toolbox proxy.
        ToolboxHandleBlock.SetToolboxProxyTarget((ToolboxHandleBlock*)pProxy, null);

        if (pProxy != null)
        {
            ToolboxHandleBlock.FreeToolboxHandle((ToolboxHandleBlock*)pProxy);
            ComponentDllMain.delete((void *)pProxy);
        }
    }

    //=============================================================================
    // Interop.StandardHostSupportForToolboxPanelsInterop.GetToolboxPanelState
    //=============================================================================
    // <summary>
    // Check if the toolbox panel is currently visible and active.
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native) StandardHostPanelState DoIsPanelActive(StandardHostPanelType panelType);
    internal unsafe _StandardHostPanelState GetToolboxPanelState(
        _StandardHostPanelType panelType)
    {
        // Every panel type is reported as hidden, whatever value is passed in.
        return _StandardHostPanelState.PanelHidden;
    }
}

#endregion StandardHostSupportForToolboxPanelInterop

#region HwndProgressBarInterop

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public unsafe partial struct HwndProgressBarInterop
{
    //=============================================================================
    // Interop.HwndProgressBarInterop.NoOpProgressBarInit
    //=============================================================================
    //----- [virtual] - (native)[protected, virtual] void DoOnBeforePopTooltip ();
    internal unsafe void NoOpProgressBarInit()
    {

    }

    //=============================================================================
    // Interop.HwndProgressBarInterop.PushProgressTooltip
    //=============================================================================
    // <summary>
    // Called when the progress bar pops up a tooltip
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void DoPopTooltip( CMemoryInformation const &rMemInfo );
    internal unsafe void PushProgressTooltip(
        MemoryInformation* pMemInfo)
    {
        // Without an application proxy the tooltip request is dropped.
        StandardHostApplicationProxy app = GetHostApplicationProxy();
        if (app != null)
        {
            app.GetMemoryInspector().GetProgressBarProxy().
                PopTooltip(pMemInfo);
        }
    }

    //=============================================================================
    // Interop.HwndProgressBarInterop.CloseProgressTooltip
    //=============================================================================
    // <summary>
    // Called when the progress bar closes its tooltip
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void DoCloseTooltip();
    internal unsafe void CloseProgressTooltip()
    {
        // Without an application proxy the close request is dropped.
        StandardHostApplicationProxy app = GetHostApplicationProxy();
        if (app != null)
        {
            app.GetMemoryInspector().GetProgressBarProxy().
                CloseTooltip();
        }
    }

    //=============================================================================
    // Interop.HwndProgressBarInterop.IsProgressBarVisible
    //=============================================================================
    // <summary>
    // Returns true when the progress bar is visible
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] BOOL DoIsVisible() const;
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe bool IsProgressBarVisible()
    {
        // With no application proxy the bar counts as hidden.
        StandardHostApplicationProxy app = GetHostApplicationProxy();
        if (app == null)
        {
            return (false);
        }

        // With no memory inspector the bar also counts as hidden, rather than failing.
        MemoryInspector memInspector = app.GetMemoryInspector();
        if (memInspector != null)
        {
            return (memInspector.GetProgressBarProxy().IsVisible);
        }
        else
        {
            return (false);
        }
    }

    //=============================================================================
    // Interop.HwndProgressBarInterop.SetProgressBarVisible
    // <summary>
    // Sets the visibility of the progress bar
    // </summary>
    //-----------------------------------------------------------------------------
    //----- [virtual] - (native)[protected, virtual] void DoSetVisible( BOOL bVisible );
    internal unsafe void SetProgressBarVisible(
        [MarshalAs(UnmanagedType.U1)] bool bVisible)
    {
        // Silently ignored when either the application proxy or its memory inspector is missing.
        StandardHostApplicationProxy app = GetHostApplicationProxy();
        if (app != null)
        {
            MemoryInspector memInspector = app.GetMemoryInspector();
            if (memInspector != null)
            {
                memInspector.GetProgressBarProxy().IsVisible = bVisible;
            }
        }
    }
}

#endregion HwndProgressBarInterop

#endregion Interop Classes

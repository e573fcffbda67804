using System.Runtime.InteropServices;
using Autodesk.Catalyst.UI.Hosts.Objects.Standard;

// The halves of the interop classes that the native host calls when it creates its objects: each
// makes the managed proxy, keeps it in a GC handle inside an 8-byte block, and stores the block in
// m_pClr (as CreateInfoCenterInterop does); the Dispose halves release them again.

public unsafe partial struct CStandardHostApplicationInterop
{
    //----- [ctor] - (native)CStandardHostApplicationInterop::CStandardHostApplicationInterop(CStandardHostApplication * pApplication);
    internal CStandardHostApplicationInterop* CreateApplicationInterop(CStandardHostApplication* pApplication)
    {
        StandardHostApplicationProxy proxy = new StandardHostApplicationProxy(pApplication);
        CallbackHandle* pBlock = (CallbackHandle*)ComponentDllMain.@new(8);
        CallbackHandle.AllocateApplicationHandle(pBlock);
        CallbackHandle.SetApplicationProxyTarget(pBlock, proxy);
        m_pClr = pBlock;
        fixed (CStandardHostApplicationInterop* pThis = &this)
        {
            return pThis;
        }
    }

    private static StandardHostApplicationProxy GetHostApplicationProxy()
    {
        return NativeHost.GetHostApplicationProxy();
    }
}

public unsafe partial struct CStandardHostMainFrameInterop
{
    //----- [ctor] - (native)CStandardHostMainFrameInterop::CStandardHostMainFrameInterop(CStandardHostMainFrame * pMainFrame);
    internal CStandardHostMainFrameInterop* CreateMainFrameInterop(CStandardHostMainFrame* pMainFrame)
    {
        StandardHostMainFrameProxy proxy = new StandardHostMainFrameProxy(pMainFrame);
        MainFrameHandleBlock* pBlock = (MainFrameHandleBlock*)ComponentDllMain.@new(8);
        MainFrameHandleBlock.AllocateMainFrameHandle(pBlock);
        MainFrameHandleBlock.SetMainFrameProxyTarget(pBlock, proxy);
        m_pClr = pBlock;
        fixed (CStandardHostMainFrameInterop* pThis = &this)
        {
            return pThis;
        }
    }

    private static StandardHostApplicationProxy GetHostApplicationProxy()
    {
        return NativeHost.GetHostApplicationProxy();
    }
}

public unsafe partial struct CStandardHostChildFrameInterop
{
    //----- [ctor] - (native)CStandardHostChildFrameInterop::CStandardHostChildFrameInterop(CStandardHostChildFrame * pChildFrame);
    internal CStandardHostChildFrameInterop* CreateChildFrameInterop(CStandardHostChildFrame* pChildFrame)
    {
        StandardHostChildFrameProxy proxy = new StandardHostChildFrameProxy(pChildFrame);
        CallbackToken* pBlock = (CallbackToken*)ComponentDllMain.@new(8);
        CallbackToken.AllocateChildFrameHandle(pBlock);
        CallbackToken.SetChildFrameProxyTarget(pBlock, proxy);
        m_pClr = pBlock;
        fixed (CStandardHostChildFrameInterop* pThis = &this)
        {
            return pThis;
        }
    }

    // The native DoOnMouseMoveIgnored counts the ignored move.
    private void DoOnMouseMoveIgnored()
    {
        TickMouseMoveRate();
    }
}

public unsafe partial struct CStandardHostRibbonControlBarInterop
{
    //----- [ctor] - (native)CStandardHostRibbonControlBarInterop::CStandardHostRibbonControlBarInterop(CStandardHostRibbonControlBar * pRibbonControlBar);
    internal CStandardHostRibbonControlBarInterop* CreateRibbonInterop(CStandardHostRibbonControlBar* pRibbonControlBar)
    {
        StandardHostRibbonControlBarProxy proxy = new StandardHostRibbonControlBarProxy(pRibbonControlBar);
        RibbonHandleBlock* pBlock = (RibbonHandleBlock*)ComponentDllMain.@new(8);
        RibbonHandleBlock.AllocateRibbonHandle(pBlock);
        RibbonHandleBlock.SetRibbonProxyTarget(pBlock, proxy);
        m_pClr = pBlock;
        fixed (CStandardHostRibbonControlBarInterop* pThis = &this)
        {
            return pThis;
        }
    }
}

public unsafe partial struct StandardHostSupportForStatusBarInterop
{
    //----- [ctor] - (native)StandardHostSupportForStatusBarInterop::StandardHostSupportForStatusBarInterop(CStandardHostStatusBar * pStatusBar);
    internal StandardHostSupportForStatusBarInterop* CreateStatusBarInterop(CStandardHostStatusBar* pStatusBar)
    {
        StandardHostSupportForStatusBarProxy proxy = new StandardHostSupportForStatusBarProxy(pStatusBar);
        StatusBarHandleBlock* pBlock = (StatusBarHandleBlock*)ComponentDllMain.@new(8);
        StatusBarHandleBlock.AllocateStatusBarHandle(pBlock);
        StatusBarHandleBlock.SetStatusBarProxyTarget(pBlock, proxy);
        m_pClr = pBlock;
        fixed (StandardHostSupportForStatusBarInterop* pThis = &this)
        {
            return pThis;
        }
    }
}

public unsafe partial struct StandardHostSupportForToolboxPanelsInterop
{
    //----- [ctor] - (native)StandardHostSupportForToolboxPanelsInterop::StandardHostSupportForToolboxPanelsInterop(CStandardHostToolBoxPanelsManager * pPanelMgr);
    internal StandardHostSupportForToolboxPanelsInterop* CreateToolboxInterop(CStandardHostToolBoxPanelsManager* pPanelMgr)
    {
        StandardHostSupportForToolboxPanelsProxy proxy = new StandardHostSupportForToolboxPanelsProxy(pPanelMgr);
        ToolboxHandleBlock* pBlock = (ToolboxHandleBlock*)ComponentDllMain.@new(8);
        ToolboxHandleBlock.AllocateToolboxHandle(pBlock);
        ToolboxHandleBlock.SetToolboxProxyTarget(pBlock, proxy);
        m_pClr = pBlock;
        fixed (StandardHostSupportForToolboxPanelsInterop* pThis = &this)
        {
            return pThis;
        }
    }
}

public unsafe partial struct HwndProgressBarInterop
{
    private static StandardHostApplicationProxy GetHostApplicationProxy()
    {
        return NativeHost.GetHostApplicationProxy();
    }
}

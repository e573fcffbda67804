/*
 * Registers or unregisters a native COM server by calling the DllRegisterServer and
 * DllUnregisterServer exports of ServiceModule.dll, wrapped as an IAddInRegistrationInfo. Main
 * creates one instance and passes it with the raw arguments to Utils.DoAddInRegistration, whose
 * result becomes the process exit code.
 */
using System;
using InventorRegistration;

internal class TaskSchedulerRegInfo : IAddInRegistrationInfo
{
    /// <summary>
    /// PreserveSig = false turns a failing HRESULT from the export into a thrown exception, so
    /// Register and Unregister report failure by throwing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ServiceModule.dll", EntryPoint = "DllRegisterServer", PreserveSig = false)]
    static internal extern void RegisterServiceModuleDll();

    [System.Runtime.InteropServices.DllImport("ServiceModule.dll", EntryPoint = "DllUnregisterServer", PreserveSig = false)]
    static internal extern void UnregisterServiceModuleDll();

    private string m_guidStr = "{8F34FA46-D62C-462d-B596-81432379D7A1}";
    private string m_descriptiveName = "RegisterTaskScheduler";
    private string m_exectuablePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
    private VersionSupportRule[] m_supportedVersions = new VersionSupportRule[] { new VersionSupportRule(VersionSupportType.Windows64OS, "17..") };

    #region IAddInRegistrationInfo 實作項目

    public string GuidString
    {
        get { return m_guidStr; }
    }

    public string DescriptiveName
    {
        get { return m_descriptiveName; }
    }

    public string ExecutablePath
    {
        get { return m_exectuablePath; }
    }

    public VersionSupportRule[] SupportedVersions
    {
        get { return m_supportedVersions; }
    }

    public void Register()
    {
        RegisterServiceModuleDll();
    }

    public void Unregister()
    {
        UnregisterServiceModuleDll();
    }
    #endregion

    /// <summary>
    /// Puts the main thread in a single-threaded COM apartment before any registration call.
    /// </summary>
    [STAThread]
    public static int Main(string[] args)
    {
        return Utils.DoAddInRegistration(args, new TaskSchedulerRegInfo());
    }

    public TaskSchedulerRegInfo()
    {
    }
}

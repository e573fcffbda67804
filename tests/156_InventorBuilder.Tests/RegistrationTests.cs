using System;
using System.Reflection;
using InventorRegistration;
using Microsoft.Win32;
using Xunit;

// Registration is recorded in the user's registry (Mono keeps it under ~/.mono/registry); each test
// unregisters what it registers.
public class RegistrationTests
{
    const string Key = @"Software\Classes\CLSID\{8F34FA46-D62C-462d-B596-81432379D7A1}";

    static int Main(params string[] args)
    {
        MethodInfo main = Assembly.Load("RegisterTaskScheduler").GetType("TaskSchedulerRegInfo").GetMethod("Main");
        return (int)main.Invoke(null, new object[] { args });
    }

    [Fact]
    public void Register_WritesTheAddInRegistration_AndUnregisterRemovesIt()
    {
        Assert.Equal(0, Main());
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
        {
            Assert.Equal("RegisterTaskScheduler", key.GetValue(null));
            Assert.EndsWith("RegisterTaskScheduler.exe", (string)key.GetValue("Path"));
            Assert.Equal("17..", key.GetValue("SupportedSoftwareVersions"));
        }
        Assert.Equal(0, Main("/u"));
        Assert.Null(Registry.CurrentUser.OpenSubKey(Key));
    }

    class OtherRelease : IAddInRegistrationInfo
    {
        public bool Registered;
        public string GuidString { get { return "{00000000-0000-0000-0000-000000000156}"; } }
        public string DescriptiveName { get { return "Other"; } }
        public string ExecutablePath { get { return "other.exe"; } }
        public VersionSupportRule[] SupportedVersions
        {
            get { return new[] { new VersionSupportRule(Environment.Is64BitOperatingSystem ? VersionSupportType.Windows64OS : VersionSupportType.Windows32OS, "16..") }; }
        }
        public void Register() { Registered = true; }
        public void Unregister() { }
    }

    [Fact]
    public void Register_RefusesAnAddInForAnotherHostRelease()
    {
        var info = new OtherRelease();
        Assert.Equal(1, Utils.DoAddInRegistration(new string[0], info));
        Assert.False(info.Registered);
        Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\Classes\CLSID\" + info.GuidString));
    }
}

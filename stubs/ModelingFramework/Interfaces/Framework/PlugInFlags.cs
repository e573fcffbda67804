// Stand-in for the modelling framework: plug-in flags. The parts were built against several
// framework versions, so every spelling any part uses is here; each name is its own bit.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    [Flags]
    public enum PlugInFlags
    {
        None = 0,
        NONE = None,
        Application = 1 << 0,
        AutoCreateCommands = 1 << 1,
        AutoLoad = 1 << 2,
        CoreShapes = 1 << 3,
        CreateUI = 1 << 4,
        Default = 1 << 5,
        DefaultGroup = 1 << 6,
        ElementPart = 1 << 7,
        EventDriven = 1 << 8,
        ExposeTypeFactories = 1 << 9,
        ForgetOptionsOnUninstall = 1 << 10,
        Framework = 1 << 11,
        GlobalLoaded = 1 << 12,
        HideFromAdminUI = 1 << 13,
        HostsRegisteredTypes = 1 << 14,
        Initializing = 1 << 15,
        IsAlwaysActivated = 1 << 16,
        LoadOnApplicationStart = 1 << 17,
        LoadOnStartup = 1 << 18,
        Preloads = 1 << 19,
        Private = 1 << 20,
        RecordCommands = 1 << 21,
        SharedPlugIn = 1 << 22,
        Standard = 1 << 23,
        StartTime = 1 << 24,
        SupportsInSession = 1 << 25,
        SupportsInteractive = 1 << 26,
        UserInterface = 1 << 27,
        eActivateWithProductFlags = 1 << 28,
        eLoadOnAppStart = 1 << 29,
    }
}

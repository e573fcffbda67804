using System.Reflection;

// The version the VersionInfo constants are kept for; its major part is checked against the host's.
[assembly: AssemblyVersion(StyleLibraryManager.InventorBuilder.VersionInfo.AssemblyVersion)]

namespace InventorRegistration
{
    /// <summary>
    /// What an add-in tells the registration utility: its class id, name and file, the host
    /// releases it supports, and its own register and unregister steps.
    /// </summary>
    public interface IAddInRegistrationInfo
    {
        string GuidString { get; }
        string DescriptiveName { get; }
        string ExecutablePath { get; }
        VersionSupportRule[] SupportedVersions { get; }
        void Register();
        void Unregister();
    }
}

namespace InventorRegistration
{
    /// <summary>
    /// The operating system a supported-version rule applies to.
    /// </summary>
    public enum VersionSupportType
    {
        Windows32OS,
        Windows64OS
    }
}

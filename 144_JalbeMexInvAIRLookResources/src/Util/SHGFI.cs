namespace JalbeMex.InvAIRLookResources.Util
{
    /// <summary>
    /// SHGetFileInfo flags, the values of the NativeMethods constants of the same names.
    /// </summary>
    enum SHGFI : uint
    {
        SHGFI_LARGEICON = NativeMethods.SHGFI_LARGEICON,
        SHGFI_SMALLICON = NativeMethods.SHGFI_SMALLICON,
        SHGFI_USEFILEATTRIBUTES = NativeMethods.SHGFI_USEFILEATTRIBUTES,
        SHGFI_ICON = NativeMethods.SHGFI_ICON
    }
}

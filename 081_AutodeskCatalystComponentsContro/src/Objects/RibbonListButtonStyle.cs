namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// SplitButton is the first member and so the default of an unset field of this type.
    /// </summary>
    public enum RibbonListButtonStyle
    {
        /// <summary>
        /// Specifies the list button displayed as a split button.
        /// </summary>
        SplitButton,
        /// <summary>
        /// Specifies the list button displayed as a list button can be hooked.
        /// </summary>
        ChecklistButton,

        /// <summary>
        /// Specifies the list button displayed as a list button.
        /// </summary>
        MenuButton,
        ListOnly,
        List,
        CheckListOnly,
        DropDownButtonText,
        SmallWithoutText,
        ListButton
    }
}

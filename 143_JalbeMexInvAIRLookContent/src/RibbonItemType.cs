namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// The kind of a ribbon, toolbar or menu item, as the API hands it to the host as an int.
    /// </summary>
    public enum RibbonItemType
    {
        Undefined,
        Command,
        Macro,
        Menu,
        MenuButton,
        SplitButton,
        SynchronizedSplitButton,
        SynchronizedWithImageSplitButton,
        ToggleButton,
        Separator,
        Gallery,
        ChecklistButton,
        Combo
    }
}

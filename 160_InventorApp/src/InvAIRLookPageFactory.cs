using JalbeMex.InvAIRLookContent;

// This project produces 'WpfAppPage.dll'.
// This file simply provides the function that is required.

public static class InvAIRLookPageFactory
{
  /// <summary>
  /// The host calls this to get its page; the arguments go unchanged to the InventorPage
  /// constructor.
  /// </summary>
  public static CommonPage CreatePage(IRibbonMessages ribbonMesssages, int iIconColorTheme, int iRibbonAppearance)
  {
    return new InventorApp.InventorPage(ribbonMesssages, iIconColorTheme, iRibbonAppearance);
  }
}

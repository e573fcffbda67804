using Autodesk.Windows;

namespace Autodesk.AutoCAD.Internal.Windows
{
    /// <summary>
    /// The built-in entries of the help drop-down, one list while no drawing is open and one while a drawing is.
    /// </summary>
    internal static class RibbonContent
    {
        public static RibbonItemCollection ZeroDocHelpButton { get; } = CreateHelpButtonItems("AcHelpHelp", "AcHelpSendFeedback", "AcHelpAbout");

        public static RibbonItemCollection NonZeroDocHelpButton { get; } = CreateHelpButtonItems("AcHelpHelp", "AcHelpNewFeatures", "AcHelpSendFeedback", "AcHelpAbout");

        private static RibbonItemCollection CreateHelpButtonItems(params string[] ids)
        {
            var items = new RibbonItemCollection();
            foreach (string id in ids)
            {
                // "AcHelpAbout" has its text under "HelpButtonAbout".
                items.Add(new ApplicationMenuItem { Id = id, Text = Autodesk.AutoCAD.Windows.ResxResource.GetString("HelpButton" + id.Substring("AcHelp".Length)) });
            }
            return items;
        }
    }
}

// Stand-in for the modelling framework's user interface layer: its control texts (the resources of the
// file dialogs' aggregate filters); each text is its name, as no resource file came with them.
namespace Autodesk.Catalyst.UI.Controls.Properties
{
    public static class Resources
    {
        /// <summary>The description of the filter that offers every file of the product ({0}: its name).</summary>
        public static string AllC4FilesDescr
        {
            get { return "AllC4FilesDescr"; }
        }

        /// <summary>The description of the filter that offers every 3D file type.</summary>
        public static string All3DFilesDescr
        {
            get { return "All3DFilesDescr"; }
        }
    }
}

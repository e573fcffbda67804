// Stand-in for the modelling framework: a paste of components, which may drop the copies' "copy" name extension.
namespace Autodesk.Catalyst.Components.Interfaces.Cloning
{
    public class PasteContainerComponentContext : PasteContainerContext
    {
        public PasteContainerComponentContext(object pasteContainer, bool removeCopyExtension)
            : base(pasteContainer)
        {
            RemoveCopyExtension = removeCopyExtension;
        }

        /// <summary>Whether the pasted components keep their names without the copy extension.</summary>
        public bool RemoveCopyExtension { get; private set; }
    }
}

// Stand-in for the modelling framework: a stored object that takes part in copy and paste.
namespace Autodesk.Catalyst.Components.Interfaces.Cloning
{
    public interface IStorageObjectCloneable
    {
        /// <summary>Names, through the context, the objects a copy of this one takes along.</summary>
        void PrepareForCloning(ClonePreparationContext context);

        /// <summary>Mends the references of the pasted copy.</summary>
        void PostPasteFixup(PasteContainerContext context);
    }
}

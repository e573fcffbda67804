// Stand-in for the modeller's interfaces: the names of the modeller's on-screen items.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names
{
    public static class UiNames
    {
        public const string PillClose = "PillClose";
        /// <summary>The actions of the model-simplification dialog.</summary>
        public const string ModelSimplificationDelete = "ModelSimplificationDelete";
        public const string ModelSimplificationSelect = "ModelSimplificationSelect";
        public const string ModelSimplificationCreateFavorite = "ModelSimplificationCreateFavorite";
        public const string ModelSimplificationPreview = "ModelSimplificationPreview";
    }
}

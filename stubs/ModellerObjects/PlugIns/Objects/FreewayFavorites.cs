// Stand-in for the modeller's object model: FreewayFavorites.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFavorites
    {
        private readonly System.Collections.Generic.List<FreewayFavorites> mFolders = new System.Collections.Generic.List<FreewayFavorites>();

        /// <summary>The folder it sits in; null for the root folder.</summary>
        public FreewayFavorites Parent { get; set; }

        /// <summary>Puts a folder in this one.</summary>
        public void Add(FreewayFavorites folder)
        {
            mFolders.Add(folder);
            folder.Parent = this;
        }

        /// <summary>Takes the folder out; it keeps its Parent, so it can be put back.</summary>
        public bool Remove(FreewayFavorites folder)
        {
            return mFolders.Remove(folder);
        }
    }
}

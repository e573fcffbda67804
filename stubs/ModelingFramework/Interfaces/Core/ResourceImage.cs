// Stand-in for the modelling framework: an image kept in the document's resources, in memory or as a file.
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class ResourceImage : StorageObject
    {
        public ResourceImage(IStorageProvider provider)
            : base(provider)
        {
        }

        private int mReferences;

        /// <summary>How many objects use the image.</summary>
        public int References
        {
            get { return mReferences; }
        }

        public void AddRef()
        {
            mReferences++;
        }

        public void RemoveRef()
        {
            mReferences--;
        }

        public Bitmap Image { get; set; }

        public string Filename { get; set; }
    }
}

// Stand-in for the modelling framework: a stored reference to an object through its path.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class PathedStorageObject
    {
        private readonly object mRoot;
        private readonly Autodesk.Catalyst.Components.Core.Utility.PathedObject mPathedObject;

        private PathedStorageObject(object root, Autodesk.Catalyst.Components.Core.Utility.PathedObject pathedObject)
        {
            mRoot = root;
            mPathedObject = pathedObject;
        }

        /// <summary>The reference to the object of the path, from the root it is resolved in (e.g. a sheet).</summary>
        public static PathedStorageObject FromPathedObject(object root, Autodesk.Catalyst.Components.Core.Utility.PathedObject pathedObject)
        {
            return new PathedStorageObject(root, pathedObject);
        }
    }
}

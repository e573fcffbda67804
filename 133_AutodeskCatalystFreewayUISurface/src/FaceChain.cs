/*
 * Holds the result of chaining faces from one seed face: the seed's tag and pathed object, plus
 * the list of every face in the chain. The class only stores these values and computes nothing.
 */
namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    using System.Collections.Generic;

	using Autodesk.Catalyst.Components.Core;
	using Autodesk.Catalyst.Freeway.Components.FITag;
	using Autodesk.Catalyst.Components.Core.Utility;

    /// <summary>
    /// A FaceChain essentially is a collection of the faces 
    /// </summary>
    class FaceChain
    {
        public List<TagIdType> mAllChainedFaces = new List<TagIdType>();
        public TagIdType mSeedFace;
        public PathedObject mSeedFacePathedObject;

        public FaceChain(TagIdType seedFace, List<TagIdType> allChainedfaces, PathedObject seedFacePathedObject)
        {
            // This keeps the caller's list reference rather than a copy, so later edits to that
            // list show here. A null argument replaces the default empty list with null.
            mAllChainedFaces = allChainedfaces;
            mSeedFace = seedFace;
            mSeedFacePathedObject = seedFacePathedObject;

        }
    }
}

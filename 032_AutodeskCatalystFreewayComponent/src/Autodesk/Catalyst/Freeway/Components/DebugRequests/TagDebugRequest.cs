/*
 * Runs a debug request against one face, edge or vertex chosen by tag. A caller first picks the
 * entity through one of the three setters. Each setter stores a kind code together with the tag,
 * and the last setter called wins. Execute later turns that code into the matching FITagUtil
 * lookup and hands the resulting entity pointer to JalranixDbgPrintAttribute. GetBadBlendSeedFaces
 * works only on the tag passed to it.
 */
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.DebugRequests
{
    public unsafe partial class TagDebugRequest : FIRequest
    {
        /// <summary>
        /// Execute's switch reads this code. It stays 0 until a setter runs, and then no lookup
        /// happens.
        /// </summary>
        private int mEntityType = 0;//0 undefined type, 1 face, 2 edge, 3 vertex
        private TagIdType mEntityID = null;

        public TagDebugRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview)
            : 
            base(gcDocument, gcComponent, bForPreview)
        {
        }
        public TagDebugRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
            :
            base(gcDocument, gcComponent)
        {
        }

        public void SetFace(TagIdType entID)
        {
            mEntityType = 1;
            mEntityID = entID;
        }
        public void SetEdge(TagIdType entID)
        {
            mEntityType = 2;
            mEntityID = entID;
        }
        public void SetVertex(TagIdType entID)
        {
            mEntityType = 3;
            mEntityID = entID;
        }


        /// <summary>
        /// The faces that seed a blend badly, of the tagged body or of the blend of the tagged face
        /// (the kernel's blend check).
        /// </summary>
        public System.Collections.Generic.List<TagIdType> GetBadBlendSeedFaces(TagIdType entID)
        {
            // Delegates straight to FIBodyUtility and ignores the tag and kind stored by the
            // setters.
            return Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility.GetBadBlendSeedFaces(entID);
        }

        public override void Execute(ref FreewayStatus status)
        {
            // Starts as null, so a kind code with no matching case still reaches the print call
            // below with a null pointer.
            ENTITY* ent = null;

            // Worked example: after SetEdge(t) the code is 2, so only FIGetEdgeFromTag(t) runs and
            // its result is cast to ENTITY*.
            switch (mEntityType)
            {
                case 1:
                    ent = (ENTITY*)FITagUtil.FIGetFaceFromTag(mEntityID);
                    break;
                case 2:
                    ent = (ENTITY*)FITagUtil.FIGetEdgeFromTag(mEntityID);
                    break;
                case 3:
                    ent = (ENTITY*)FITagUtil.FIGetVertexFromTag(mEntityID);
                    break;

            }

            JalranixDbgPrintAttribute(ent);
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // This class has nothing of its own to release. The finally block still makes the base
            // class dispose even if the body throws.
            try
            {
                if (bDisposing)
                {
                }
            }
            finally
            {
                base.Dispose(bDisposing);
            }
        }
    }
}

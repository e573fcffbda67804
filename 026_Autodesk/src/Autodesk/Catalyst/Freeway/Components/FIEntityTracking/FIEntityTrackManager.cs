using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FICommonLib;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FITag;
using BodyUtility = Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    /// <summary>
    /// The class used for managing all the entity naming stuffs.
    /// </summary>
    public class FIEntityTrackManager
    {
        /// <summary>
        /// Implementation of IStorable.Save.
        /// </summary>
        /// <param name="t">The storage context for storing entity name.</param>
        /// <param name="name">The entity name to be stored.</param>
        public static void Save(IStorageContext t, FIEntityName name)
        {
            // The name type is written before the name so Load can create the right subclass
            // before reading its data.
            t.CurrentStream.SaveInt32("NameType", (int)name.NameType());
            name.Save(t);
        }

        /// <summary>
        /// Implementation of IStorable.Load.
        /// </summary>
        /// <param name="t">The storage context for loading entity name</param>
        /// <param name="name">The entity name to be loaded.</param>
        public static void Load(IStorageContext t, ref FIEntityName name)
        {
            int nameType;
            t.CurrentStream.LoadInt32("NameType", out nameType);
            switch (nameType)
            {
                case (int)EFITopoName.EeFaceEntityName:
                    // The placeholder constructor arguments are overwritten by Load below.
                    name = new FIFaceName(0, 0);
                    break;
                case (int)EFITopoName.EeAdjFaceEntityName:
                    name = new FIAdjFaceName(0, 0);
                    break;
                case (int)EFITopoName.EeBoundedFaceEntityName:
                    name = new FIBoundedFaceName(0, 0);
                    break;
                case (int)EFITopoName.EeBlendFaceEntityName:
                    name = new FIBlendFaceName(0, 0);
                    break;
                case (int)EFITopoName.EeEdgeEntityName:
                    name = new FIEdgeName(0, 0);
                    break;
                case (int)EFITopoName.EeVertexEntityName:
                    name = new FIVertexName(0, 0);
                    break;
            }

            // An unknown type leaves name as passed in; if that is null nothing is read.
            FIEntityName name2 = name;
            if (name2 != null)
            {
                name2.Load(t);
            }

            // A blend face name is read in full, then replaced by a plain face name with the same
            // tag ids, so callers never get a blend face name back.
            FIBlendFaceName blendFace = name as FIBlendFaceName;
            if (blendFace != null)
            {
                name = new FIFaceName(blendFace.TagId().Primary(), blendFace.TagId().Secondary());
            }
        }

        /// <summary>
        /// Adds the tag of the face the name stands for, when the active document still holds it.
        /// </summary>
        public unsafe static void MatchFaceName(FIFaceName name, List<TagIdType> tags)
        {
            TagIdType tag = name.TagId();
            if (FITagUtil.FIGetFaceFromTag(tag) != null)
            {
                tags.Add(tag);
            }
        }

        /// <summary>
        /// Adds the tag of the edge the name stands for, when the active document still holds it.
        /// </summary>
        public unsafe static void MatchEdgeName(FIEdgeName name, List<TagIdType> tags)
        {
            TagIdType tag = name.TagId();
            if (FITagUtil.FIGetEdgeFromTag(tag) != null)
            {
                tags.Add(tag);
            }
        }

        /// <summary>
        /// Adds the tag of the vertex the name stands for, when the active document still holds it.
        /// </summary>
        public unsafe static void MatchVertexName(FIVertexName name, List<TagIdType> tags)
        {
            TagIdType tag = name.TagId();
            if (FITagUtil.FIGetVertexFromTag(tag) != null)
            {
                tags.Add(tag);
            }
        }
    }
}

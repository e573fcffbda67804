using System;
using System.Linq;

using Autodesk.Catalyst.Components.Display.PlugIn;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;


namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// This Attribute defines how occluding objects relate to occludees.  It is always expected
    /// within a group node 'Scene Group | View Group | Raster View Group', and by that group to
    /// define the GUID that will occurr in every assigned OcclusionGroupData name.
    /// An string equivalent to the GUID will be added to the OcclusionGroupData list for each child
    /// of 'Scene Group | View Group | Raster View Group' by some internal node.
    /// </summary>
    public class OcclusionGroupAttribute : Attribute
    {
        /// <summary>
        /// Guid.Empty marks the default group.
        /// </summary>
        static System.Guid mDefaultGroupId = System.Guid.Empty;

        /// <summary>
        /// This is a summary of how occluding objects will relate to occludees.
        /// </summary>
        public enum OcclusionTypes : byte
        {
            /// <summary>
            /// The trivial (and default case) in which the object is the same as any other
            /// object. Occluding_Visible and Occluded objects are considered.
            /// </summary>
            Occluding_Visible = 0,
            /// <summary>
            /// The 'transparent to background visible elements' (and default case) in which the 
            /// object is the same as any non-Occluding_Invisible objects. Occluding_Invisible and
            /// Occluded objects are considered.
            /// </summary>
            Occluding_Invisible = 2,
            /// <summary>
            /// The 'non occluders (and default case) in which the object is invisible to all other
            /// objects. Only occludee existence is checked an neither Occluding_Visible nor 
            /// Occluding_Invisible objects are considered.
            /// </summary>
            Occluded = 4,
        };

        /// <summary>
        /// The user specified method of determining how occluding objects will relate to occludees.  If not provided then 
        /// Occluded is used.
        /// </summary>
        byte mOcclusionType = (byte)OcclusionTypes.Occluded;

        /// <summary>
        /// User-specified id string.  All nodes occurring beneath a "OcclusionGroup Attribute" will receive a 
        /// OcclusionGroupData with a matching string.
        /// </summary>
        System.Guid mGroupId;

        /// <summary>
        /// Basic constructor.
        /// </summary>
        /// <param name="occlusionType">
        /// Value of enum OcclusionTypes.
        /// </param>
        /// <param name="groupId">
        /// Unique identifier for this group and its assignment into nodes.  The same id will be specified by separate attributes
        /// wherever it is required to define a region distinct from the regions specified by other id's (1.0 mOcclusionTypeRAND1...mOcclusionTypeRANDN).
        /// It will ALSO be assigned to all nodes occurring on the PRE path to the Owning GROUP NODE, as well as all nodes which
        /// occur within its subtree.
        /// </param>
        public OcclusionGroupAttribute(byte occlusionType, System.Guid groupId)
        {
            // These constructors chain to the parameterless base constructor, which uses the
            // global storage provider.
            mOcclusionType = occlusionType;
            mGroupId = groupId;
        }
        /// <summary>
        /// Basic constructor.  Set mGroupId to default
        /// </summary>
        /// <param name="occlusionType">
        /// Value of enum OcclusionTypes.
        /// </param>
        public OcclusionGroupAttribute(byte occlusionType)
        {
            mOcclusionType = occlusionType;
            // Without a group id the attribute takes the empty default id, which is the same as a
            // scene group's id.
            mGroupId = mDefaultGroupId;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">
        /// The context in which this object was created.
        /// </param>
        public OcclusionGroupAttribute(IRegisteredTypeActivationContext context)
            : base(context)
        { }

        public override AttributeTypes AttributeType
        {
            get { return AttributeTypes.OcclusionGroup; }
        }

        /// <summary>
        /// Settable/gettable member variable.
        /// </summary>
        /// <param name="value">
        /// (Optional) OcclusionTypes occlusion classification
        /// </param>
        /// <returns>
        /// OcclusionTypes occlusion classification
        /// </returns>
        public byte OcclusionType { get { return mOcclusionType; } set { mOcclusionType = value; } }
        /// <summary>
        /// Settable/gettable member variable.
        /// </summary>
        /// <param name="value">
        /// (Optional) Unique identifier for the group which occurs as a complete match in all nodes of the group.
        /// </param>
        /// <returns>
        /// Unique identifier for the group which occurs as a complete match in all nodes of the group.
        /// </returns>
        public System.Guid GroupId { get { return mGroupId; } set { mGroupId = value; } }
        /// <summary>
        /// Null guid. SceneGroup's id is by definition equal to this.
        /// </summary>
        public static System.Guid DefaultGroupId { get { return mDefaultGroupId; } }

        #region IStorageObject Functions

        public override void Save(IStorageContext context)
        {
            // The base fields are written inside the "Attribute" base section; Load must push the
            // same name to read them back.
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveByte("mOcclusionType", mOcclusionType);
            context.CurrentStream.SaveGuid("mGroupId", mGroupId);
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 streams are read; other versions keep the constructor values.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                {
                    // Required to set the node path values.
                    context.CurrentStream.PushBase("Attribute");
                    base.Load(context);
                    context.CurrentStream.PopBase();
                }
                // The field names must match the ones Save writes.
                context.CurrentStream.LoadByte("mOcclusionType", out mOcclusionType);
                context.CurrentStream.LoadGuid("mGroupId", out mGroupId);
            }
        }

        #endregion

        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}

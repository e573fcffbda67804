using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display.PlugIn;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Attribute used for selection. Similar to ShaderAttribute.
    /// </summary>
    public class ObjectIdAttribute : Attribute
    {
        /// <summary>
        /// Together with mObjectIdClass, identifies an object for selection. The id is unique only
        /// within its class.
        /// </summary>
        private UInt32 mObjectId;
        private Guid mObjectIdClass;
        /// <summary>
        /// Guid.Empty when no offset sub-space is given.
        /// </summary>
        private Guid mOffsetClass;
        /// <summary>
        /// When true, this attribute does not resolve against other ObjectIdAttributes, so several
        /// can sit on the same node.
        /// </summary>
        private bool mCanCoexist = false;

        /// <summary>
        /// Construct an empty, valid ObjectIdAttribute from a serialized context.
        /// </summary>
        /// <param name="context">Activation context from a stream.</param>
        public ObjectIdAttribute(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Construct an ObjectId from an object id and registry key.
        /// The id space is defined by the registry key.
        /// </summary>
        /// <param name="objectId">32 bit id.</param>
        /// <param name="objectIdClass">Registry key.</param>
        public ObjectIdAttribute(uint objectId, Guid objectIdClass)
        {
            mObjectId = objectId;
            mObjectIdClass = objectIdClass;
            mOffsetClass = Guid.Empty;
            mCanCoexist = false;
        }

        /// <summary>
        /// Construct an ObjectId from an object id, registry key, and offset registry key.
        /// The id space is defined by the registry key.
        /// This constructor supports creating id sub-spaces using the offset class.
        /// </summary>
        /// <param name="objectId">32 bit id.</param>
        /// <param name="objectIdClass">Registry key.</param>
        /// <param name="offsetClass">Offset registry key.</param>
        public ObjectIdAttribute(uint objectId, Guid objectIdClass, Guid offsetClass)
        {
            mObjectId = objectId;
            mObjectIdClass = objectIdClass;
            mOffsetClass = offsetClass;
            mCanCoexist = false;
        }

        /// <summary>
        /// The resolve behavior of two attributes of the same type 
        /// </summary>
        public override bool ResolvesWith(Attribute other)
        {
            // Attributes of other types never resolve with this one.
            ObjectIdAttribute oidOther = other as ObjectIdAttribute;
            if (oidOther == null)
                return false;

            // Two attributes resolve only when they share the same id class and neither is marked
            // as able to coexist. The offset class and the id are not compared.
            return (oidOther.ObjectIdClass == ObjectIdClass) && (!oidOther.CanCoexist) && (!CanCoexist);
        }

        /// <summary>
        /// Construct an ObjectId from an object id, registry key, and offset registry key and sets resolution property.
        /// The id space is defined by the registry key.
        /// This constructor supports creating id sub-spaces using the offset class.
        /// </summary>
        /// <param name="objectId">32 bit id.</param>
        /// <param name="objectIdClass">Registry key.</param>
        /// <param name="offsetClass">Offset registry key.</param>
        /// <param name="canCoexist">whether can coexist ObjectIdAttribute or not.</param>
        public ObjectIdAttribute(uint objectId, Guid objectIdClass, Guid offsetClass, bool canCoexist)
        {
            mObjectId = objectId;
            mObjectIdClass = objectIdClass;
            mOffsetClass = offsetClass;
            mCanCoexist = canCoexist;
        }

        /// <summary>
        /// describes the unique attribute type.  
        /// </summary>
        public override Attribute.AttributeTypes AttributeType
        {
            get { return Attribute.AttributeTypes.ObjectId; }
        }

        /// <summary>
        /// Does not call the visitor, so visitors never see ObjectIdAttribute.
        /// </summary>
        public override void Accept(IAttributeVisitor visitor)
        {
        }

        /// <summary>
        /// GUID that designates offset id space.
        /// </summary>
        public Guid OffsetClass
        {
            get { return mOffsetClass; }
        }

        /// <summary>
        /// GUID that designates the selection class.
        /// Can represent a shader or feature.
        /// </summary>
        public Guid ObjectIdClass
        {
            get { return mObjectIdClass; }
        }

        /// <summary>
        /// The object identifier, unique to the object class
        /// </summary>
        public uint ObjectId
        {
            get { return mObjectId; }
            set { mObjectId = value; }
        }

        /// <summary>
        /// the attribute resolution value.  True is can coexist , False is can resolve
        /// </summary>
        public bool CanCoexist
        {
            get { return mCanCoexist; }
            set { mCanCoexist = value; }
        }

        /// <summary>
        /// Persistence save method
        /// </summary>
        /// <param name="context">Persistence save context.</param>
        public override void Save(IStorageContext context)
        {
            // Saving uses a fixed scope name, "Attribute", not the type name, and both Load
            // branches push the same name.
            context.CurrentStream.PushBase("Attribute");
            {
                base.Save(context); // save first for backwards compatibility
            }
            context.CurrentStream.PopBase();

            // Fields are written in the order ObjectId, ObjectIdClass, OffsetClass, CanCoexist,
            // which matches the SupportCoexist read order.
            context.CurrentStream.SaveUInt32("ObjectId", mObjectId);
            context.CurrentStream.SaveGuid("ObjectIdClass", mObjectIdClass);
            context.CurrentStream.SaveGuid("OffsetClass", mOffsetClass);
            context.CurrentStream.SaveBoolean("CanCoexist", mCanCoexist);
        }

        /// <summary>
        /// Persistence load method
        /// </summary>
        /// <param name="context">Persistence save context.</param>
        public override void Load(IStorageContext context)
        {
            Autodesk.Catalyst.Components.Display.PlugIn.Globals.RegisteredTypeVersions.ObjectIdAttribute version
                = (Autodesk.Catalyst.Components.Display.PlugIn.Globals.RegisteredTypeVersions.ObjectIdAttribute)context.CurrentObject.StorageObjectVersion;

            // For an unrecognised version nothing is read, not even the base data, and all fields
            // keep their defaults.
            switch (version)
            {
                default: break;
                case Autodesk.Catalyst.Components.Display.PlugIn.Globals.RegisteredTypeVersions.ObjectIdAttribute.Initial:
                    {
                    context.CurrentStream.PushBase("Attribute");
                    {
                        base.Load(context); // Very important!
                    }
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadUInt32( "ObjectId", out mObjectId);
                    context.CurrentStream.LoadGuid( "ObjectIdClass", out mObjectIdClass);
                    context.CurrentStream.LoadGuid( "OffsetClass", out mOffsetClass);
                    // The Initial layout has no CanCoexist field, so it is read as false and the
                    // attribute resolves normally.
                    mCanCoexist = false;
                    break;
                }
                // This layout adds the CanCoexist flag after the three fields of the Initial
                // layout.
                case Autodesk.Catalyst.Components.Display.PlugIn.Globals.RegisteredTypeVersions.ObjectIdAttribute.SupportCoexist:
                    {
                        context.CurrentStream.PushBase("Attribute");
                        {
                            base.Load(context); // Very important!
                        }
                        context.CurrentStream.PopBase();

                        context.CurrentStream.LoadUInt32("ObjectId", out mObjectId);
                        context.CurrentStream.LoadGuid("ObjectIdClass", out mObjectIdClass);
                        context.CurrentStream.LoadGuid("OffsetClass", out mOffsetClass);
                        context.CurrentStream.LoadBoolean("CanCoexist", out mCanCoexist);
                        break;
                    }
            }
        }
    }
}

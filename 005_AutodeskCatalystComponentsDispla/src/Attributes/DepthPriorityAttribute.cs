using System;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Attribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// DepthPriorityAttribute takes a priority value with the following possible values:
    ///    item draw order    priority value
    ///        highest:            32
    ///            default:         16
    ///         second lowest:   0x01
    ///        lowest:            0x00
    /// For items with DepthAttribute values of lowest and second lowest, int he case of Lowest the object's Z-value is ignored.
    /// </summary>
    public class DepthPriorityAttribute : Attribute
    {
        /// <summary>
        /// Only the values 0, 16 and 32 are named here. Any byte value can still be stored.
        /// </summary>
        public enum Priorities : byte
        {
            Lowest = 0x00,
            Highest = 32,
            Default = 16
        };

        /// <summary>
        /// 0x01 is the second lowest priority described above, even though it is not named in the
        /// enum.
        /// </summary>
        public DepthPriorityAttribute(byte depthPriority) { mDepthPriority = depthPriority; }

        /// <summary>
        /// Construct the DepthPriorityAttribute from an activation context.
        /// </summary>
        public DepthPriorityAttribute(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public override AttributeTypes AttributeType
        {
            get { return AttributeTypes.DepthPriority; }
        }

        public byte DepthPriority
        {
            get { return mDepthPriority; }
            set { mDepthPriority = value; }
        }

        /// <summary>
        /// Store this object using the storage context 
        /// </summary>
        /// <param name="context">Context in which to store the object.</param>
        public override void Save(IStorageContext context)
        {
            // Save out the base types
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveByte("Priority", mDepthPriority);
        }

        /// <summary>
        /// Load this object from the storage context. 
        /// </summary>
        /// <param name="context">Context from which to load the object.</param>
        public override void Load(IStorageContext context)
        {
            // Only storage version 0 is read. Any other version keeps the default priority of 16.
            if (context.CurrentObject.StorageObjectVersion == 0)
            {
                // Load the base types
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadByte("Priority", out mDepthPriority);
            }
        }

        /// <summary>
        /// Calls Visitor.Visit() for this type, allowing the resolve method
        /// to be explicitly defined and avoiding code doing explicit type checks.
        /// </summary>
        /// <param name="visitor">visitor to visit.</param>
        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Defaults to 16, which is also kept when the context constructor is used or when no
        /// version 0 data is loaded.
        /// </summary>
        private byte mDepthPriority = (byte)Priorities.Default;
    }
}

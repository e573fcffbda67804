/*
 * Keeps a 16-bit set of qualification flags as an attribute, stores it, and merges it into a
 * target attribute set during resolution. The constructor and the Bits setter clear the two lowest
 * bits before storing. Save and Load wrap the base data in a section named after the runtime type,
 * then write or read a single UInt16. Accumulate adds this attribute to the target, or, when the
 * target already holds a qualification attribute, replaces it with a new one that combines the
 * target's current qualifications, minus bit 0x4, with these bits.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display.PlugIn;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    #region AttributeBase

    public class QualificationAttribute : Attribute
    {
        /// <summary>
        /// Starts at 0x4, which the 0xFFFC mask keeps, so an instance made from an activation
        /// context holds 4 until Load overwrites it.
        /// </summary>
        private UInt16 mQualificationBits = 4;

        public QualificationAttribute(UInt16 nQualifications)
        {
            // The mask clears bits 0 and 1 only. For example, 0x000B becomes 0x0008, and 0x0007
            // becomes 0x0004.
            mQualificationBits = (UInt16)((int)nQualifications & 0xFFFC);
        }

        public QualificationAttribute(IRegisteredTypeActivationContext ctx)
            : base(ctx)
        {
        }

        public UInt16 Bits
        {
            get { return mQualificationBits; }
            // Applies the same mask as the constructor, so a value set here never keeps bit 0 or
            // bit 1.
            set { mQualificationBits = (UInt16)((int)value & 0xFFFC); }
        }

        /// <summary>
        /// Save this Attribute and all of its children elements
        /// </summary>
        /// <param name="Context">The IStorageContext that all of these elements
        /// and children are stored in</param>
        public override void Save(IStorageContext context)
        {
            // The section name comes from the runtime type, and Load pushes the same name, so the
            // two calls must stay in step for data to round-trip.
            context.CurrentStream.PushBase(this.GetType().Name);
            {
                base.Save(context); // save first for backwards compatibility
            }
            context.CurrentStream.PopBase();

            // Save your data
            context.CurrentStream.SaveUInt16("QualificationBits", mQualificationBits);
        }

        /// <summary>
        /// Loads this <see cref="StorageObject"/> from a particular IStorageContext.
        /// </summary>
        /// <param name="context"><see cref="IStorageContext"/> context describing where to load from.</param>
        public override void Load(IStorageContext context)
        {
            // The base data is read before the version check, so it is loaded whatever the version
            // is.
            context.CurrentStream.PushBase(this.GetType().Name);
            {
                base.Load(context); // Very important!
            }
            context.CurrentStream.PopBase();

            Autodesk.Catalyst.Components.Display.PlugIn.Globals.RegisteredTypeVersions.QualifiicationAttribute version
                = (Autodesk.Catalyst.Components.Display.PlugIn.Globals.RegisteredTypeVersions.QualifiicationAttribute)context.CurrentObject.StorageObjectVersion;

            // Only the Initial version reads the bits. Any other version leaves mQualificationBits
            // at its current value.
            if (version == Autodesk.Catalyst.Components.Display.PlugIn.Globals.RegisteredTypeVersions.QualifiicationAttribute.Initial)
            {
                // The stored value goes straight into the field, without the mask that the Bits
                // setter applies.
                context.CurrentStream.LoadUInt16("QualificationBits", out mQualificationBits);
            }
        }

        public override Attribute.AttributeTypes AttributeType
        {
            get { return Attribute.AttributeTypes.Qualification; }
        }

        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this); ;
        }

        /// <summary>
        /// The setter ignores the value, so assigning QualifiedNodes or QualifyWith has no effect
        /// on this attribute.
        /// </summary>
        public override UInt16 QualifiedNodes { set { } }

        public override Attribute.QualificationInstructions QualifyWith { set { } }

        public override void Accumulate(AttributeResolveContext resolveContext)
        {
            // Process overridePath
            if (OverridePath != null)
            {
                // With an override path set, the attribute contributes only when the target path
                // includes that path.
                if (!resolveContext.TargetPath.Includes(OverridePath))
                    return;
            }

            QualificationAttribute qual = resolveContext.TargetAttributes.QualificationAttribute;
            // With no existing qualification attribute, this instance itself is added rather than
            // a copy.
            if (qual != null)
            {
                // The merge reads the target's combined Qualifications, not qual.Bits. For
                // example, with target qualifications 0x0C and Bits 0x10, current is 0x08 and the
                // replacement holds 0x18.
                UInt16 current
                    = (UInt16)((int)resolveContext.TargetAttributes.Qualifications & ~0x4);

                // Clear out old
                resolveContext.TargetAttributes.Remove(qual);

                // Combine
                resolveContext.TargetAttributes.Add(
                    new QualificationAttribute((UInt16)(current | Bits))
                );
            }
            else
                resolveContext.TargetAttributes.Add(this);
        }
    }

    #endregion
}

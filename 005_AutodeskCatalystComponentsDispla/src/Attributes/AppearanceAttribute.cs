using System;

using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Attribute for Appearance
    /// </summary>
    public class AppearanceAttribute : Attribute
    {
        /// <summary>
        /// Null until it is set by the constructor, the setter or Load.
        /// </summary>
        private Appearance mAppearance = null;

        /// <summary>
        /// Construct an AppearanceAttribute from an Appearance.
        /// </summary>
        /// <param name="appearance">Appearance.</param>
        public AppearanceAttribute(Appearance appearance)
        {
            mAppearance = appearance;
        }

        /// <summary>
        /// Construct an empty, valid AppearanceAttribute from a serialized context.
        /// </summary>
        /// <param name="context">Activation context from a stream.</param>
        public AppearanceAttribute(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// describes the unique attribute type.  
        /// </summary>
        public override Attribute.AttributeTypes AttributeType
        {
            get { return Attribute.AttributeTypes.Appearance; }
        }

        /// <summary>
        /// The appearance the attribute refers to.
        /// </summary>
        public Appearance Appearance
        {
            get { return mAppearance; }
            set { mAppearance = value; }
        }

        /// <summary>
        /// Persistence save method
        /// </summary>
        /// <param name="context">Persistence save context.</param>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            {
                base.Save(context); // save first for backwards compatibility
            }
            context.CurrentStream.PopBase();

            // The appearance is saved as a nested storage object under the name "Appearance".
            context.CurrentStream.SaveStorageObject<Appearance>("Appearance", mAppearance);
        }

        /// <summary>
        /// Persistence load method
        /// </summary>
        /// <param name="context">Persistence save context.</param>
        public override void Load(IStorageContext context)
        {
            // Only version 0 is read. For any other version the base data is not loaded and
            // Appearance stays null.
            if (0ul == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                {
                    base.Load(context); // Very important!
                }
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadStorageObject<Appearance>("Appearance", out mAppearance);
            }
        }

        /// <summary>
        ///  Accept visitor
        /// </summary>
        /// <param name="visitor">visitor object</param>
        public override void Accept(IAttributeVisitor visitor)
        {
            // The cast selects the visitor's Visit overload for the base Attribute type.
            visitor.Visit((Attribute)this);
        }


    }
}

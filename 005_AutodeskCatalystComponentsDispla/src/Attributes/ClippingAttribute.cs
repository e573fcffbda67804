using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Define the base clipping attribute - used to derive all classes of clipping
    /// </summary>
    public abstract class ClippingAttribute : Attribute
    {
        /// <summary>
        /// Cons/Des
        /// </summary>
        public ClippingAttribute() { }

        /// <summary>
        /// Cons/Des
        /// </summary>
        /// <param name="context">Context</param>
        public ClippingAttribute(IRegisteredTypeActivationContext context) : base(context) { }

        /// <summary>
        /// Save to stream
        /// </summary>
        /// <param name="context">Context</param>
        public override void Save(IStorageContext context)
        {
            // Base fields are written inside an "Attribute" section so the base members stay
            // grouped apart from derived data; Load must open the same section name to read them
            // back.
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        /// <summary>
        /// Load from stream
        /// </summary>
        /// <param name="context">Context</param>
        public override void Load(IStorageContext context)
        {
            // Only storage version zero carries the base section; for any other version nothing is
            // read here, so the base state keeps its constructed values.
            if (0ul == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
            }
        }

        /// <summary>
        /// Attribute visitor accept method
        /// </summary>
        /// <param name="visitor">Attribute visitor</param>
        public override void Accept(IAttributeVisitor visitor)
        {
            // The cast picks the general Attribute overload of Visit, so visitors see every
            // clipping kind through one entry point.
            visitor.Visit((Attribute)this);
        }
    }
}

using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Attribute used for support clipable and cappable effect.
    /// </summary>
    public class ClipabilityAttribute : Attribute
    {
        /// <summary>
        /// Both flags default to true, and the context constructor leaves them that way until Load
        /// runs.
        /// </summary>
        private bool mClipable = true;
        private bool mCappable = true;

        /// <summary>
        /// Construct an ClipabilityAttribute from a clipable.
        /// </summary>
        /// <param name="clipable">true means support clipable, otherwise not.</param>
        public ClipabilityAttribute(bool clipable)
        {
            mClipable = clipable;
            // With a single flag, capping follows clipping.
            mCappable = mClipable;
        }

        /// <summary>
        /// Construct an ClipabilityAttribute from a clipable and cappable flag.
        /// </summary>
        /// <param name="clipable">true means support clip, otherwise not.</param>
        /// <param name="cappable">true means support cap, otherwise not.</param>
        public ClipabilityAttribute(bool clipable, bool cappable)
        {
            mClipable = clipable;
            mCappable = cappable;
            // Capping requires clipping. A request to cap without clipping is turned into both
            // flags false.
            if ( mClipable == false && mCappable == true)
            {
                mCappable = false;
            }
        }

        /// <summary>
        /// Construct an empty, valid ClipabilityAttribute from a serialized context.
        /// </summary>
        /// <param name="context">Activation context from a stream.</param>
        public ClipabilityAttribute( Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// describes the unique attribute type.  
        /// </summary>
        public override Attribute.AttributeTypes AttributeType
        {
            get { return Attribute.AttributeTypes.Clipability; }
        }

        /// <summary>
        /// Clipable.
        /// </summary>
        public bool Clipable
        {
            // The property setters do not apply the rule that capping requires clipping, unlike
            // the constructor.
            get { return mClipable; }
            set { mClipable = value; }
        }

        /// <summary>
        /// Cappable.
        /// </summary>
        public bool Cappable
        {
            // Can be set to true even when Clipable is false.
            get { return mCappable; }
            set { mCappable = value; }
        }

        /// <summary>
        /// Persistence save method for ClipabilityAttribute.
        /// </summary>
        /// <param name="context">Persistence save context.</param>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            {
                base.Save(context); // save first for backwards compatibility
            }
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveBoolean("Clipable", mClipable);
            context.CurrentStream.SaveBoolean("Cappable", mCappable);
        }

        /// <summary>
        /// Persistence load method for ClipabilityAttribute.
        /// </summary>
        /// <param name="context">Persistence load context.</param>
        public override void Load(IStorageContext context)
        {
            // Version 0 stored only Clipable, so Cappable keeps its default of true.
            if (0ul == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                {
                    base.Load(context); // Very important!
                }
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadBoolean("Clipable", out mClipable);
            }
            else if (1ul == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                {
                    base.Load(context); // Very important!
                }
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadBoolean("Clipable", out mClipable);
                context.CurrentStream.LoadBoolean("Cappable", out mCappable);
            }
        }

        /// <summary>
        ///  Accept visitor
        /// </summary>
        /// <param name="visitor">visitor object</param>
        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}

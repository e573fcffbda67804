/*
 * Defines the anti-aliasing kind of display attribute. It reports its kind, persists its base
 * Attribute data inside an "Attribute" base section of the current stream, and hands itself to
 * attribute visitors. Load reads that section only for storage version 0.
 */
using System;

using Autodesk.Catalyst;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Renderer;

using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    public class AntiAliasingAttribute : Attribute
    {
        public AntiAliasingAttribute()
        {
        }
        public AntiAliasingAttribute(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }
        #region Public Attribute Properties
        /// <summary>
        /// Callers can read the kind from this value without casting to the concrete class.
        /// </summary>
        public override Attribute.AttributeTypes AttributeType
        {
            get { return AttributeTypes.AntiAliasing; }
        }
        #endregion

        #region Public IPersistent Methods
        public override void Save(IStorageContext context)
        {
            // The base data is written inside the named section, and PopBase closes it, so Load
            // must open the same name to read it back.
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);

            context.CurrentStream.PopBase();
        }

        public override void Load(IStorageContext context)
        {
            // Only storage object version 0 is read. For any other version, nothing is loaded and
            // the base state keeps its constructed values.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);

                context.CurrentStream.PopBase();
            }
        }
        #endregion

        #region Public IVisitable Methods
        public override void Accept(IAttributeVisitor visitor)
        {
           // Double dispatch: the visitor's overload for this concrete type is selected.
           visitor.Visit(this);
        }
        #endregion
    }
}

using System;

using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Cloning;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// Class for the Bodies Unique Identifier (GUID) wrapper
    /// </summary>
    public class BodiesObjectId : ObjectId
    {
        /// <summary>
        /// Constructor for Bodies Object Id
        /// </summary>
        /// <param name="provider">Storage Provider</param>
        public BodiesObjectId(IStorageProvider provider)
            : base(provider)
        {
        }

        /// <summary>
        /// Constructor for Bodies Object Id
        /// </summary>
        /// <param name="context">Registered Type Context</param>
        public BodiesObjectId(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Every instance reports the same fixed identifier for bodies.
        /// </summary>
        public override Guid UniqueIdentifier
        {
            get
            {
                return kUniqueIdentifier;
            }
        }

        public override object Clone()
        {
            // A clone is a new id on the same provider; it carries no per-instance state.
            return new BodiesObjectId(_StorageProvider);
        }

        public static Guid kUniqueIdentifier = ObjectIdClass.Bodies;
    }
}

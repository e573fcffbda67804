/*
 * Holds a body's Vertex entities and relies on Entities<Vertex> for its contents and storage. Save
 * and Load only wrap the base class data in an Entities section.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core;

using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;



namespace Autodesk.Catalyst.Components.Body.Objects
{
    public class Vertices : Entities<Vertex>
    {
        /// <summary>
        /// Created only by the Body constructor; the activation-context constructor leaves it null,
        /// and it is neither saved nor loaded here.
        /// </summary>
        private LinkedList<StorageObjectHandle<Vertex>> mVertices;

        public Vertices(Body body)
            : base(body)
        {
            mVertices = new LinkedList<StorageObjectHandle<Vertex>>();
        }

        public Vertices(Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Entities");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            // Only version 0 is read.
            switch (version)
            {
                case 0:

                    context.CurrentStream.PushBase("Entities");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    return;
            }
        }
    }
}

/*
 * Defines a body entity that refers to exactly one payload entry, kept as a single integer index.
 * The PayloadIndices list and the PayloadIndicesArray view both wrap and unwrap that one index.
 * ShiftIndices moves it together with the base class indices when payload entries are offset.
 * Storage and drawing go through the Entity base section and a shared vertex graphics factory.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;

using Autodesk.Catalyst.Components.Interfaces.Display;

using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    public class Vertex : Entity
    {
        private int mPayloadIndex;

        public Vertex(Payload payload)
            : base(payload)
        {
        }

        public Vertex(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Example: an index of 5 shifted by 3 becomes 8, and a negative offset moves it back.
        /// </summary>
        public override void ShiftIndices(int offset)
        {
            // A vertex stores a single index.  Shift that and base class indices.
            mPayloadIndex += offset;
            base.ShiftIndices(offset);
        }

        public override List<int> PayloadIndices
        {
            get
            {
                // A new one-element list is built on each read, so editing the returned list does
                // not change the vertex; assign through the setter instead.
                List<int> indices = new List<int>(1);
                indices.Add(mPayloadIndex);
                return indices;
            }
            set
            {
                // Any value except a single-element list resets the index to 0. That covers null,
                // an empty list and a two-element list.
                if (value == null || value.Count != 1)
                {
                    mPayloadIndex = 0;
                }
                else
                {
                    mPayloadIndex = value[0];
                }
            }
        }

        public override int[] PayloadIndicesArray
        {
            get
            {
                int[] array;
                array = new int[] { mPayloadIndex };
                return array;
            }
            set
            {
                // Follows the same rule as the list setter: only a one-element array is accepted.
                if (value == null || value.Length != 1)
                {
                    mPayloadIndex = 0;
                }
                else
                {
                    mPayloadIndex = value[0];
                }
            }
        }

        /// <summary>
        /// Writes only the Entity base section; the index gets no entry of its own in this stream.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Entity");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; other versions leave the object unchanged.
            ulong version = context.CurrentObject.StorageObjectVersion;
            switch (version)
            {
                case 0:

                    context.CurrentStream.PushBase("Entity");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    return;

            }
        }

        /// <summary>
        /// Every vertex returns the same factory instance.
        /// </summary>
        public override Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory GraphicsFactory { get { return Autodesk.Catalyst.Components.Body.Graphics.VertexGraphicsFactory.Instance; } }
    }
}

using System;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Body.Selections;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// A participant in the coalescedmesh list.  This list actually contains
    /// references a little different from the base class.  This is necessary so that
    /// standard vertex/face/edge accessors can 'see' into the coalescedmesh participants
    /// as if they were in the mesh itself (which they are).
    /// 
    /// The membership of a body in a coalescedmesh/participant complex is complicated by 
    /// the addition/subtraction of new conveniene methods that allow the programmer to 
    /// reach the data associated with the actual mesh versus the data associated with membership 
    /// in the coalescedmesh.  The details of what that all means is explained inline.
    /// 
    /// The bottom line is that this is a very special class that people just shouldn't mess with.
    /// </summary>
    internal class CoalescedMeshParticipant : CoalescedEntityParticipant<Mesh>
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        /// <param name="mesh">The mesh participating in the coalition.</param>
        /// <param name="firstCoalescedIndex">The coalesced starting index.</param>
        /// <param name="lastCoalescedIndex">The coalesced ending index.</param>
        internal CoalescedMeshParticipant(Mesh mesh, int firstCoalescedIndex, int lastCoalescedIndex)
            : base(mesh, firstCoalescedIndex, lastCoalescedIndex)
        {
        }

        /// <summary>
        /// This constructor is specifically for use by the Payload activation facility.  
        ///Do not call this constructor directly.
        /// </summary>
        /// <param name="context"></param>
        internal CoalescedMeshParticipant(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        #region IStorageObject overloads
        /// <summary>
        /// Serialize out this CoalescedMeshParticipant.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        public override void Save(IStorageContext context)
        {
            // The base state is saved under "CoalescedEntityParticipant". Load must push the same
            // name.
            context.CurrentStream.PushBase("CoalescedEntityParticipant");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        /// <summary>
        /// De-serialize this CoalescedMeshParticipant.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        public override void Load(IStorageContext context)
        {
            ulong ver = context.CurrentObject.StorageObjectVersion;
            // Only the Initial layout is read. Any other version leaves the participant unloaded.
            if ((UInt64)PlugIn.Globals.RegisteredTypeVersions.CoalescedMeshParticipant.Initial == ver)
            {
                context.CurrentStream.PushBase("CoalescedEntityParticipant");

                base.Load(context);

                context.CurrentStream.PopBase();
            }
        }
        #endregion
    }
}

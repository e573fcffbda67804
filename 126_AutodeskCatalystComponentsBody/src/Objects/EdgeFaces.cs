/*
 * Holds a stored set of faces for an edge, built on EntitySet<Face>. Save and Load only wrap the
 * base set in an "EntitySet" base scope, so both must push and pop the same name for the stored
 * data to line up.
 */
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Core.Utility;
using static Autodesk.Catalyst.Components.Body.PlugIn.Globals;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    ////////////////////////////////////////////////////////////////////////////////
    // class Autodesk.Catalyst.Components.Body.Objects.EdgeFaces
    //
    /// <summary>
    /// Entity Set that hold reference from Edge to Faces
    /// </summary>
    internal class EdgeFaces : EntitySet<Face>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Registered Type Context</param>
        public EdgeFaces(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The body supplies only its storage provider; this class keeps no reference to the body.
        /// </summary>
        public EdgeFaces(Body body)
            : base(body._StorageProvider)
        {
        }

        #endregion

        #region Store & Load & Cloning

        /// <summary>
        /// Save EntitySet
        /// </summary>
        /// <param name="context"></param>
        public override void Save(IStorageContext context)
        {
            // The scope name here must match the one pushed in Load.
            context.CurrentStream.PushBase("EntitySet");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        /// <summary>
        /// Load EntitySet
        /// </summary>
        /// <param name="context"></param>
        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("EntitySet");
            base.Load(context);
            context.CurrentStream.PopBase();

            RegisteredTypeVersions.FaceEdges version = (RegisteredTypeVersions.FaceEdges)(int)(context.CurrentObject.StorageObjectVersion);
        }
        #endregion
    }
}

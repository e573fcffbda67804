using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Interfaces.Display;
using OGS.Graphics;
using OGS.Objects;

namespace Autodesk.Catalyst.Components.OGSLink
{
    /// <summary>
    /// This class visits each shader and determines if it is utilizing a mesh that
    /// has normals.
    /// </summary>
    internal class IllustrationShaderVisitor : BaseShaderVisitor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IllustrationShaderVisitor"/> class.
        /// Constructor.
        /// </summary>
        public IllustrationShaderVisitor()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IllustrationShaderVisitor"/> class.
        /// Constructor.
        /// </summary>
        /// <param name="pNode">The Node which started the Accept visitor pattern.</param>
        public unsafe IllustrationShaderVisitor(ISpatialNode* pNode) : base(pNode)
        {
        }

        /// <summary>
        /// Checks if the given mesh fulfills the needed requirements in the shader pass
        /// to work.
        /// </summary>
        /// <param name="mesh">The mesh to check.</param>
        /// <returns>True if the mesh fulfills the requirements, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool MeetsMembershipCriteria(IBaseMesh mesh)
        {
            // Control is set on every call, whether or not the mesh qualifies, so it reflects only
            // the most recently checked mesh. A mesh with normals gives NotRequired and a mesh
            // without gives Optional, so the value is the inverse of the result returned below.
            this.Control = mesh.HasNormals ? EAgentControl.NotRequired : EAgentControl.Optional;
            // Membership depends on HasNormals alone; Control does not change the result.
            return mesh.HasNormals;
        }
    }
}

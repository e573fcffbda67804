using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Interfaces.Display;
using OGS.Objects;

namespace Autodesk.Catalyst.Components.OGSLink
{
    /// <summary>
    /// This class visits each shader and determines if it is utilizing a mesh that
    /// can be used to support normals.
    /// </summary>
    internal class AmbientOcclusionSort : BaseShaderVisitor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AmbientOcclusionSort"/> class.
        /// Constructor.
        /// </summary>
        /// <param name="pNode">The Node which started the Accept visitor pattern.</param>
        public unsafe AmbientOcclusionSort(ISpatialNode* pNode) : base(pNode)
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
            // Only meshes with normals join this pass. Unlike the illustration visitor, this check
            // leaves Control untouched and sets no other state, so calling it repeatedly or in any
            // order gives the same answer.
            return mesh.HasNormals;
        }
    }
}

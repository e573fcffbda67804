using Autodesk.Catalyst.Components.Interfaces.Display;
using OGS.Graphics;
using OGS.Objects;

namespace Autodesk.Catalyst.Components.OGSLink
{
    /// <summary>
    /// Base of the visitors that go over the shaders of a node and decide, mesh by mesh, which
    /// meshes take part in a shader pass.
    /// </summary>
    internal abstract class BaseShaderVisitor
    {
        /// <summary>
        /// The node which started the Accept visitor pattern; null for a visitor made without one.
        /// </summary>
        protected unsafe ISpatialNode* Node;

        /// <summary>
        /// How the shader agent treats the last mesh checked.
        /// </summary>
        protected EAgentControl Control;

        protected BaseShaderVisitor()
        {
        }

        protected unsafe BaseShaderVisitor(ISpatialNode* pNode)
        {
            Node = pNode;
        }

        /// <summary>
        /// Checks if the given mesh fulfills the needed requirements in the shader pass.
        /// </summary>
        protected abstract bool MeetsMembershipCriteria(IBaseMesh mesh);
    }
}

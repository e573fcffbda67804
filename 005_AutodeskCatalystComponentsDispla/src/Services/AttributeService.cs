using System;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Display.Scene.Resolve;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;

namespace Autodesk.Catalyst.Components.Display.Services
{
    public abstract class AttributeService : Service
    {
        /// <summary>
        /// Cached on the first lookup that succeeds. A null result is looked up again on the next
        /// access.
        /// </summary>
        private static AttributeService gInstance = null;

        public static AttributeService Instance
        {
            get 
            {
                // Not synchronised, so concurrent first accesses may each query the service
                // manager.
                if (gInstance == null)
                {
                    // A service registered under this type that does not derive from
                    // AttributeService yields null.
                    gInstance = Singletons.Application.ServiceManager.GetService(AttributeFilterServiceType) as AttributeService;
                }
                return gInstance;
            }
        }

        /// <summary>
        /// Key under which the service manager registers a replacement service. It must match
        /// ServiceType.
        /// </summary>
        public static Guid AttributeFilterServiceType = new Guid("{20FBBCAA-6637-47e5-A1FD-5ACA6CDEB3D1}");

        public AttributeService()
        {
        }

        public override Guid ServiceType
        {
            get { return AttributeFilterServiceType; }
        }

        /// <summary>
        /// This function verifies a set of Attributes for a definitve treeNode.  This will not be
        /// called if the Attributes are NOT FORCED!  In that case, a local copy of the Attribute
        /// state will be returned.
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="proposed"></param>
        /// <returns></returns>
        protected virtual Attributes.Attributes FilterShaderAttributes (TreeNode treeNode, Attributes.Attributes proposed)
        {
            // The default returns the proposed set unchanged, with no copy.
            return proposed;
        }

        /// <summary>
        /// Overridable AttributeService method for filtering the Attributes. The proposed
        /// attributes are the attributes computed by the DrawDriverExecutor or set by
        /// the shader at this TreeNode.  The resulting attributes can be a new instance
        /// if required.
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="proposedAttributes"></param>
        /// <param name="resultingAttributes"></param>
        public virtual void FilterAttributes (TreeNode treeNode, Attributes.Attributes proposedAttributes, out Attributes.Attributes resultingAttributes)
        {
            // The default passes the proposed instance straight through, so callers may receive
            // the same object they passed in.
            resultingAttributes = proposedAttributes;
        }    
    }
}

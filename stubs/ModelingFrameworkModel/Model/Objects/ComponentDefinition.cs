// Stand-in for the modelling framework's model layer: the definition of a component of a model
// document, in the document's storage, holding what is modelled in it (dimensions, ...).
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ComponentDefinition : StorageObject
    {
        public ComponentDefinition(ModelDocument document)
            : base(document._StorageProvider)
        {
            Document = document;
            mReferencedComponentInstances = new ComponentInstances(this);
            mBodies = CreateBodies();
        }

        public ModelDocument Document { get; private set; }

        private readonly Bodies mBodies;
        private readonly ComponentInstances mReferencedComponentInstances;

        /// <summary>The bodies collection a definition of this kind keeps.</summary>
        protected virtual Bodies CreateBodies()
        {
            return new Bodies(this);
        }

        /// <summary>The bodies modelled in the definition.</summary>
        public Bodies Bodies
        {
            get { return mBodies; }
        }

        /// <summary>The instances of other definitions placed in this one.</summary>
        public ComponentInstances ReferencedComponentInstances
        {
            get { return mReferencedComponentInstances; }
        }
    }
}

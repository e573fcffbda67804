// Stand-in for the modelling framework's model layer: the definition of a component of a model
// document, in the document's storage, holding what is modelled in it (dimensions, ...).
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ComponentDefinition : StorageObject, Autodesk.Catalyst.Components.Interfaces.Cloning.IPasteContainer, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, Autodesk.Catalyst.Components.Interfaces.Framework.IComponentDefinition, System.ICloneable
    {
        public ComponentDefinition(ModelDocument document)
            : base(document._StorageProvider)
        {
            Document = document;
            mReferencedComponentInstances = new ComponentInstances(this);
            mBodies = CreateBodies();
            mImages = CreateImages();
        }

        /// <summary>Used when the storage re-creates the definition (the stand-in stores nothing of it).</summary>
        public ComponentDefinition(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public ModelDocument Document { get; private set; }

        Autodesk.Catalyst.Components.Interfaces.Framework.IDocument Autodesk.Catalyst.Components.Interfaces.Framework.IComponentDefinition.Document { get { return Document; } }

        /// <summary>The definition's scene node (its bodies' and placed instances' under it).</summary>
        public IStorageObject GraphicsCache { get; set; }

        public Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return Graphics.ComponentGraphicsFactory.Instance; }
        }

        /// <summary>The section planes that cut the component.</summary>
        public SectionPlanes SectionPlanes { get; } = new SectionPlanes();

        private readonly Autodesk.Catalyst.Components.Core.GraphicsSystem.Graphics2DResourceCollection mImages;

        /// <summary>The images collection a definition of this kind keeps.</summary>
        protected virtual Autodesk.Catalyst.Components.Core.GraphicsSystem.Graphics2DResourceCollection CreateImages()
        {
            return new Autodesk.Catalyst.Components.Core.GraphicsSystem.Graphics2DResourceCollection();
        }

        /// <summary>The images (canvases) placed in the component's model.</summary>
        public Autodesk.Catalyst.Components.Core.GraphicsSystem.Graphics2DResourceCollection Images
        {
            get { return mImages; }
        }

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
    
        public Autodesk.Catalyst.Components.Interfaces.Core.PhysicalProperty PhysicalProperty { get; set; }

        /// <summary>The library material the component shows.</summary>
        public Autodesk.Catalyst.Components.Interfaces.Core.ProteinMaterial ProteinMaterial { get; set; }
    
        /// <summary>Takes in the objects pasted into the component; the framework's cloning service places them,
        /// and it is not here, so the stand-in places nothing.</summary>
        public virtual void Paste(Autodesk.Catalyst.Components.Interfaces.Cloning.PasteContainerContext context)
        {
        }

        /// <summary>The copy a deep clone makes (storage's copy of the definition): a new definition of its kind in the
        /// document, holding the cloning service's copies of its bodies and of the instances placed in it.</summary>
        public virtual object Clone()
        {
            ComponentDefinition copy = (ComponentDefinition)System.Activator.CreateInstance(GetType(), Document);
            copy.PhysicalProperty = PhysicalProperty;
            copy.ProteinMaterial = ProteinMaterial;
            Autodesk.Catalyst.Components.Framework.Utilities.CloneManager cloning = new Autodesk.Catalyst.Components.Framework.Utilities.CloneManager();
            cloning.ObjectToClone.AddRange(Bodies);
            cloning.ObjectToClone.AddRange(ReferencedComponentInstances);
            foreach (IStorageObject content in cloning.CloneObjects(true))
            {
                if (content is Autodesk.Catalyst.Components.Body.Objects.Body)
                    copy.Bodies.Add((Autodesk.Catalyst.Components.Body.Objects.Body)content);
                else
                    copy.ReferencedComponentInstances.Add((ComponentInstance)content);
            }
            return copy;
        }
    }
}

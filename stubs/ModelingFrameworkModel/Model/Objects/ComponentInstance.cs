// Stand-in for the modelling framework's model layer: one placement of a component definition.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ComponentInstance : Autodesk.Catalyst.Components.Interfaces.Framework.IComponentInstance, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject, System.ICloneable
    {
        /// <summary>The definition placed.</summary>
        public ComponentDefinition Child { get; set; }

        /// <summary>A grounded instance stays where it is when assembly constraints are solved.</summary>
        public bool Grounded { get; set; }

        /// <summary>Whether the instance is shown.</summary>
        public bool Visible { get; set; } = true;

        /// <summary>The definition the instance is placed in (set when it is added there), or null.</summary>
        public ComponentDefinition Parent { get; set; }

        private Autodesk.Catalyst.Components.Core.Math.Matrix3d mChildToParentTransform = new Autodesk.Catalyst.Components.Core.Math.Matrix3d();

        /// <summary>The placement in the parent; a copy, so changing it changes nothing until it is set.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Matrix3d ChildToParentTransform
        {
            get { return mChildToParentTransform; }
            set { mChildToParentTransform = value; }
        }
    
        /// <summary>The document the instance is in (its parent's, else its child's).</summary>
        public ModelDocument Document
        {
            get { return Parent != null ? Parent.Document : Child != null ? Child.Document : null; }
        }

        public Autodesk.Catalyst.Components.Framework.Objects.Application Application
        {
            get { return Document == null ? null : Document.Application; }
        }

        /// <summary>The inverse of the placement.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Matrix3d ParentToChildTransform
        {
            get { return ChildToParentTransform.invert(); }
        }

        /// <summary>The library material the instance shows.</summary>
        public Autodesk.Catalyst.Components.Interfaces.Core.ProteinMaterial ProteinMaterial { get; set; }

        private readonly System.Collections.Generic.Dictionary<ComponentInstanceTraitName, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Autodesk.Catalyst.Components.Core.Utility.TypedPathedObject<Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode>, object>>> mTraits =
            new System.Collections.Generic.Dictionary<ComponentInstanceTraitName, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Autodesk.Catalyst.Components.Core.Utility.TypedPathedObject<Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode>, object>>>();

        /// <summary>Sets the trait's value for the path below the instance; null takes the override away.</summary>
        public void SetTraitValue(ComponentInstanceTraitName trait, Autodesk.Catalyst.Components.Core.Utility.TypedPathedObject<Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode> path, object value)
        {
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Autodesk.Catalyst.Components.Core.Utility.TypedPathedObject<Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode>, object>> values;
            if (!mTraits.TryGetValue(trait, out values))
                mTraits[trait] = values = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Autodesk.Catalyst.Components.Core.Utility.TypedPathedObject<Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode>, object>>();
            values.RemoveAll(v => v.Key == path);
            if (value != null)
                values.Add(new System.Collections.Generic.KeyValuePair<Autodesk.Catalyst.Components.Core.Utility.TypedPathedObject<Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode>, object>(path, value));
        }
    
        public Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject GraphicsCache { get; set; }

        /// <summary>The model's components' factory: the instance's node holds its definition's.</summary>
        public Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return Graphics.ComponentGraphicsFactory.Instance; }
        }
    
        public Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider StorageProvider { get; set; }

        /// <summary>The instance is saved with its parent; nothing of its own is written here.</summary>
        public void Save(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
        }

        public void Load(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
        }

        /// <summary>The material the instance is shown with over its bodies' own, or null.</summary>
        public Autodesk.Catalyst.Components.Interfaces.Core.Material Material { get; set; }

        /// <summary>The copy a deep clone makes (storage's copy of the instance): placed as this one is, it places a copy
        /// of the definition, its own (the cloning service cuts the copy off this one's scene node).</summary>
        public object Clone()
        {
            ComponentInstance copy = (ComponentInstance)MemberwiseClone();
            copy.Child = Child == null ? null : (ComponentDefinition)Child.Clone();
            return copy;
        }
    }
}

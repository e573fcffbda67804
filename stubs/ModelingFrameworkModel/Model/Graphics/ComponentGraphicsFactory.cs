// Stand-in for the modelling framework's model layer: the graphics factory of a model's components. Each node is a
// group that shows its object (its user data): an instance's, placed by its ChildToParentTransform, holds its
// definition's, a definition's its bodies' (126's factories) and its placed instances', so a scene path runs as the
// model path does (instance, definition, container, object); a definition placed twice has one node under both
// instances.
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Graph;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.Model.Graphics
{
    public class ComponentGraphicsFactory : DisplayNodeGraphicsFactory
    {
        public static readonly ComponentGraphicsFactory Instance = new ComponentGraphicsFactory();

        protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            object shown = request.DisplayNode.Object;
            Group node = new Group((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null) { UserData = shown };
            ComponentInstance instance = shown as ComponentInstance;
            ComponentDefinition definition = shown as ComponentDefinition;
            if (instance != null)
            {
                node.Attributes.Add(new TransformAttribute(instance.ChildToParentTransform));
                AttachChild(node, instance.Child);
            }
            else if (definition != null)
            {
                AttachChild(node, definition.Bodies);
                AttachChild(node, definition.ReferencedComponentInstances);
            }
            else
            {
                foreach (ComponentInstance placed in (ComponentInstances)shown)
                {
                    AttachChild(node, placed);
                }
            }
            request.Result = node;
        }

        protected override void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request)
        {
            ProcessAttach(request);
        }

        protected override void OnDetach(DisplayNodeGraphicsFactoryDetachRequest request)
        {
            ProcessDetach(request);
        }

        protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
        {
        }

        protected override void OnDelete(DisplayNodeGraphicsFactoryDeleteRequest request)
        {
            ProcessDelete(request);
        }

        protected override void OnDirty(DisplayNodeGraphicsFactoryDirtyRequest request)
        {
            ProcessDirty(request);
        }
    }
}

// Stand-in for the modelling framework's model layer: its helper for paths of model objects. A path
// runs from the root through the component instances to the object; each instance places its child
// definition in its parent.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelPathedObjectUtility : IPathedObjectUtility
    {
        /// <summary>The path with each display object replaced by the model object it shows; null for null.</summary>
        public PathedObject EnsurePathForModel(PathedObject pathedObject)
        {
            if (pathedObject == null)
            {
                return null;
            }
            List<object> path = new List<object>();
            foreach (object element in pathedObject.ToArray())
            {
                IStorageObjectDescendant descendant = element as IStorageObjectDescendant;
                path.Add(descendant != null && descendant.Ancestor != null ? descendant.Ancestor : element);
            }
            return new PathedObject(path);
        }

        /// <summary>The placements of the path's component instances, root first.</summary>
        public Matrix3d CalculateTransformFromObjectPathToWorld(PathedObject pathedObject)
        {
            Matrix3d transform = Matrix3d.Identity;
            if (pathedObject != null)
            {
                foreach (object element in pathedObject.ToArray())
                {
                    ComponentInstance instance = element as ComponentInstance;
                    if (instance != null)
                    {
                        transform = transform * instance.ChildToParentTransform;
                    }
                }
            }
            return transform;
        }

        /// <summary>The model path of the display objects (a scene node gives the object it shows, its graphics
        /// factory's user data; one that shows none, as the scene's top, is left out); null for an empty path.</summary>
        public PathedObject CreatePathForModel(object[] path)
        {
            if (path == null || path.Length == 0)
            {
                return null;
            }
            List<object> model = new List<object>();
            foreach (object element in path)
            {
                Autodesk.Catalyst.Components.Display.Scene.Node node = element as Autodesk.Catalyst.Components.Display.Scene.Node;
                if (node == null || node.UserData != null)
                    model.Add(node == null ? element : node.UserData);
            }
            return EnsurePathForModel(new PathedObject(model));
        }
    }
}

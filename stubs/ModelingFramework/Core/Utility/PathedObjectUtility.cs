// Stand-in for the modelling framework: maps paths between the model (document objects) and the
// scene (their display nodes). A display object is a descendant of the model object it shows
// (IStorageObjectDescendant.Ancestor); a model object keeps its display node (IDisplayNode.GraphicsCache).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class PathedObjectUtility
    {
        /// <summary>The utility of the application's model and scene.</summary>
        public PathedObjectUtility(Autodesk.Catalyst.Components.Framework.Objects.Application application)
        {
        }

        /// <summary>The path with each display node replaced by the model object it shows (model objects stay).</summary>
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

        /// <summary>
        /// The path with each model object replaced by its display node; null when an object of the path
        /// has none.
        /// </summary>
        public static PathedObject EnsurePathForScene(PathedObject pathedObject)
        {
            if (pathedObject == null)
            {
                return null;
            }
            List<object> path = new List<object>();
            foreach (object element in pathedObject.ToArray())
            {
                IDisplayNode displayNode = element as IDisplayNode;
                // A scene node stays itself; any other object that shows no display node has none.
                object sceneElement = displayNode != null ? displayNode.GraphicsCache : element as INode;
                if (sceneElement == null)
                {
                    return null;
                }
                path.Add(sceneElement);
            }
            return new PathedObject(path);
        }

        /// <summary>
        /// The model path of a scene path: the model layer's (Singletons.PathedObjectUtility) where one is
        /// set, which maps each scene node to the object it shows; else each display node that shows a model
        /// object gives that object; null when none does.
        /// </summary>
        public static PathedObject CreatePathForModel(object[] scenePath)
        {
            if (Autodesk.Catalyst.Components.Interfaces.Core.Singletons.PathedObjectUtility != null)
            {
                return Autodesk.Catalyst.Components.Interfaces.Core.Singletons.PathedObjectUtility.CreatePathForModel(scenePath);
            }
            List<object> path = new List<object>();
            foreach (object element in scenePath)
            {
                IStorageObjectDescendant descendant = element as IStorageObjectDescendant;
                if (descendant != null && descendant.Ancestor != null)
                {
                    path.Add(descendant.Ancestor);
                }
            }
            return path.Count == 0 ? null : new PathedObject(path);
        }
    }
}

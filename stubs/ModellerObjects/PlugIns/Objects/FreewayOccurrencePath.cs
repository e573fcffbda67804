// Stand-in for the modeller's object model: the path of component instances from the root to an
// occurrence.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayOccurrencePath : PathedObject
    {
        public FreewayOccurrencePath()
        {
        }

        public FreewayOccurrencePath(FreewayOccurrencePath other)
            : base(other)
        {
        }

        /// <summary>The occurrence path of a document object's path.</summary>
        public FreewayOccurrencePath(PathedObject path)
            : base(path)
        {
        }

        /// <summary>The scene path of an occurrence. The modeller's scene is not built here (no
        /// component has scene nodes), so the path stays the occurrence's own.</summary>
        public static PathedObject ConvertFreewayOccurrenceToComponentScenePath(FreewayOccurrencePath path)
        {
            return new PathedObject(path);
        }

        /// <summary>The scene path to a face of the occurrence: the occurrence's scene path with the face at its end.</summary>
        public static PathedObject ConvertFaceToScenePath(FreewayOccurrencePath path, Autodesk.Catalyst.Components.Body.Objects.Face face)
        {
            PathedObject scenePath = ConvertFreewayOccurrenceToComponentScenePath(path);
            if (face != null && (scenePath.Length == 0 || scenePath.Object != face))
                scenePath.Push(face);
            return scenePath;
        }

        /// <summary>The scene path to an edge, body, work feature or component instance of the
        /// occurrence: the occurrence's scene path with the object at its end (as for a face).</summary>
        public static PathedObject ConvertEdgeToScenePath(FreewayOccurrencePath path, Autodesk.Catalyst.Components.Body.Objects.Edge edge)
        {
            return ConvertObjectToScenePath(path, edge);
        }

        public static PathedObject ConvertBodyToScenePath(FreewayOccurrencePath path, Autodesk.Catalyst.Components.Body.Objects.Body body)
        {
            return ConvertObjectToScenePath(path, body);
        }

        public static PathedObject ConvertWorkPlaneToScenePath(FreewayOccurrencePath path, FreewayWorkPlane workPlane)
        {
            return ConvertObjectToScenePath(path, workPlane);
        }

        public static PathedObject ConvertWorkAxisToScenePath(FreewayOccurrencePath path, FreewayWorkAxis workAxis)
        {
            return ConvertObjectToScenePath(path, workAxis);
        }

        public static PathedObject ConvertWorkPointToScenePath(FreewayOccurrencePath path, FreewayWorkPoint workPoint)
        {
            return ConvertObjectToScenePath(path, workPoint);
        }

        public static PathedObject ConvertComponentInstanceToScenePath(FreewayOccurrencePath path, ComponentInstance componentInstance)
        {
            return ConvertObjectToScenePath(path, componentInstance);
        }

        private static PathedObject ConvertObjectToScenePath(FreewayOccurrencePath path, object obj)
        {
            PathedObject scenePath = ConvertFreewayOccurrenceToComponentScenePath(path);
            if (obj != null && (scenePath.Length == 0 || scenePath.Object != obj))
                scenePath.Push(obj);
            return scenePath;
        }

        /// <summary>Takes the last object off the path and gives it back.</summary>
        public new object Pop()
        {
            object last = Length == 0 ? null : Object;
            base.Pop();
            return last;
        }

        /// <summary>The component instances of the path, root first.</summary>
        public IEnumerable<ComponentInstance> AllInstances()
        {
            for (int i = 0; i < Length; i++)
            {
                ComponentInstance instance = this[i] as ComponentInstance;
                if (instance != null)
                    yield return instance;
            }
        }

        /// <summary>The deepest component instance of the path, or null.</summary>
        public ComponentInstance LeafComponentInstance
        {
            get
            {
                ComponentInstance leaf = null;
                foreach (ComponentInstance instance in AllInstances())
                    leaf = instance;
                return leaf;
            }
        }

        /// <summary>The component the deepest instance places, or null.</summary>
        public FreewayComponent LeafFreewayComponent
        {
            get { return LeafComponentInstance != null ? LeafComponentInstance.Child as FreewayComponent : null; }
        }

        /// <summary>The placement of the occurrence in the root: the instances' transforms composed root first (root x ... x leaf).</summary>
        public Matrix3d NetTransformation
        {
            get
            {
                Matrix3d net = Matrix3d.Identity;
                foreach (ComponentInstance instance in AllInstances())
                    net = net * instance.ChildToParentTransform;
                return net;
            }
        }

        /// <summary>Whether the path holds the same objects in the same order.</summary>
        public bool IsSame(PathedObject path)
        {
            return path != null && path.Length == Length && Contains(path);
        }

        /// <summary>Whether the path begins with the given one (an occurrence at or below it).</summary>
        public bool Contains(PathedObject path)
        {
            if (path == null || path.Length > Length)
                return false;
            for (int i = 0; i < path.Length; i++)
            {
                if (this[i] != path[i])
                    return false;
            }
            return true;
        }
    
        /// <summary>The occurrence path of a pick path; with trim set, the objects picked below the
        /// last component instance (a face, an edge, a body) are left off.</summary>
        public FreewayOccurrencePath(PathedObject path, bool trim)
            : base(path)
        {
            while (trim && Length > 0 && !(Object is ComponentInstance))
                Pop();
        }

        /// <summary>The path holding the one object.</summary>
        public FreewayOccurrencePath(object obj)
            : base(obj)
        {
        }
}
}

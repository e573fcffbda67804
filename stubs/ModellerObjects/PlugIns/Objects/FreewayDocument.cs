// Stand-in for the modeller's object model: the modeller's document, a model document whose root
// component holds the design.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayDocument : ModelDocument
    {
        public FreewayComponent RootComponent { get; set; }

        /// <summary>The document's 3-D sheet, whose model holds the root component.</summary>
        public ModelSheet3D Sheet3D { get; set; }

        private readonly List<ProteinMaterial> mProteinMaterials = new List<ProteinMaterial>();
        private readonly Dictionary<string, ulong> mProteinMaterialHandles = new Dictionary<string, ulong>();

        /// <summary>The library materials the document uses.</summary>
        public List<ProteinMaterial> ProteinMaterials
        {
            get { return mProteinMaterials; }
        }

        /// <summary>The drawing handle kept for each material, by material name.</summary>
        public Dictionary<string, ulong> ProteinMaterialHandles
        {
            get { return mProteinMaterialHandles; }
        }

        /// <summary>The path of every component instance below the root instance.</summary>
        public PathedObjectSet GetOccurrencePaths()
        {
            PathedObjectSet paths = new PathedObjectSet();
            if (Sheet3D != null && Sheet3D.Model != null && Sheet3D.Model.ComponentInstance != null)
            {
                FreewayOccurrencePath path = new FreewayOccurrencePath();
                path.Push(Sheet3D.Model.ComponentInstance);
                AddOccurrencePaths(Sheet3D.Model.ComponentInstance.Child, path, paths);
            }
            return paths;
        }

        private static void AddOccurrencePaths(ComponentDefinition definition, FreewayOccurrencePath path, PathedObjectSet paths)
        {
            if (definition == null)
                return;
            foreach (ComponentInstance instance in definition.ReferencedComponentInstances)
            {
                path.Push(instance);
                paths.Add(new FreewayOccurrencePath(path));
                AddOccurrencePaths(instance.Child, path, paths);
                path.Pop();
            }
        }

        /// <summary>
        /// The drawing handle of the occurrence's block reference. The document's drawing database
        /// is the lost drawing library's, so no occurrence has one here (0).
        /// </summary>
        public ulong GetHandle(FreewayOccurrencePath path)
        {
            return 0UL;
        }
    }
}

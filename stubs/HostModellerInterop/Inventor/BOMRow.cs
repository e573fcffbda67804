// Stand-in for the host modeller's interop: a row of a bill of materials view. The occurrences of one
// file make one row, numbered in the order they first appear; the parts-only view lists the parts of
// every level, the other views nest the rows of each subassembly.
using System.Collections.Generic;
using System.Linq;

namespace Inventor
{
    public class BOMRow
    {
        private readonly ComponentDefinition _definition;
        private readonly BOMViewTypeEnum _viewType;

        internal BOMRow(ComponentDefinition definition, int quantity, int itemNumber, BOMViewTypeEnum viewType)
        {
            _definition = definition;
            _viewType = viewType;
            ItemQuantity = quantity;
            ItemNumber = itemNumber.ToString();
        }

        public ComponentDefinitionsEnumerator ComponentDefinitions { get { return new ComponentDefinitionsEnumerator(new[] { _definition }); } }
        public int ItemQuantity { get; private set; }
        public string TotalQuantity { get { return ItemQuantity.ToString(); } }
        public bool TotalQuantityOverridden { get { return false; } }
        public BOMStructureEnum BOMStructure { get { return _definition.BOMStructure; } }
        public string ItemNumber { get; private set; }

        public BOMRowsEnumerator ChildRows
        {
            get
            {
                AssemblyComponentDefinition assembly = _definition as AssemblyComponentDefinition;
                return assembly == null || _viewType == BOMViewTypeEnum.kPartsOnlyBOMViewType ? null : RowsOf(assembly, _viewType);
            }
        }

        internal static BOMRowsEnumerator RowsOf(AssemblyComponentDefinition assembly, BOMViewTypeEnum viewType)
        {
            List<KeyValuePair<ComponentDefinition, int>> counts = new List<KeyValuePair<ComponentDefinition, int>>();
            Count(assembly, viewType == BOMViewTypeEnum.kPartsOnlyBOMViewType, counts);
            return new BOMRowsEnumerator(counts.Select((c, i) => new BOMRow(c.Key, c.Value, i + 1, viewType)));
        }

        private static void Count(AssemblyComponentDefinition assembly, bool partsOnly, List<KeyValuePair<ComponentDefinition, int>> counts)
        {
            foreach (ComponentOccurrence occurrence in assembly.Occurrences)
            {
                ComponentDefinition definition = occurrence.Definition;
                if (partsOnly && definition is AssemblyComponentDefinition)
                {
                    Count((AssemblyComponentDefinition)definition, true, counts);
                    continue;
                }
                int index = counts.FindIndex(c => c.Key.Owner.FullFileName == definition.Owner.FullFileName);
                if (index < 0)
                {
                    counts.Add(new KeyValuePair<ComponentDefinition, int>(definition, 1));
                }
                else
                {
                    counts[index] = new KeyValuePair<ComponentDefinition, int>(counts[index].Key, counts[index].Value + 1);
                }
            }
        }
    }
}

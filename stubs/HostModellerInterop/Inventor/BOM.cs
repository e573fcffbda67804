// Stand-in for the host modeller's interop: an assembly's bill of materials. Its view settings are read
// from the <ComponentDefinition> element: StructuredViewEnabled (default true), PartsOnlyViewEnabled and
// StructuredViewFirstLevelOnly (default false).
using System.Collections.Generic;

namespace Inventor
{
    public class BOM
    {
        private readonly AssemblyComponentDefinition _assembly;

        internal BOM(AssemblyComponentDefinition assembly)
        {
            _assembly = assembly;
        }

        // The stand-in computes its views when asked, so they are never out of date.
        public bool RequiresUpdate { get { return false; } }
        public bool StructuredViewEnabled { get { return (bool?)_assembly.Settings.Attribute("StructuredViewEnabled") ?? true; } }
        public bool PartsOnlyViewEnabled { get { return (bool?)_assembly.Settings.Attribute("PartsOnlyViewEnabled") ?? false; } }
        public bool StructuredViewFirstLevelOnly { get { return (bool?)_assembly.Settings.Attribute("StructuredViewFirstLevelOnly") ?? false; } }

        public BOMViews BOMViews
        {
            get
            {
                List<BOMView> views = new List<BOMView> { new BOMView(_assembly, BOMViewTypeEnum.kModelDataBOMViewType) };
                if (StructuredViewEnabled)
                {
                    views.Add(new BOMView(_assembly, BOMViewTypeEnum.kStructuredBOMViewType));
                }
                if (PartsOnlyViewEnabled)
                {
                    views.Add(new BOMView(_assembly, BOMViewTypeEnum.kPartsOnlyBOMViewType));
                }
                return new BOMViews(views);
            }
        }
    }
}

// Stand-in for the host modeller's interop: one view of a bill of materials.
namespace Inventor
{
    public class BOMView
    {
        private readonly AssemblyComponentDefinition _assembly;

        internal BOMView(AssemblyComponentDefinition assembly, BOMViewTypeEnum viewType)
        {
            _assembly = assembly;
            ViewType = viewType;
        }

        public BOMViewTypeEnum ViewType { get; private set; }
        public BOMRowsEnumerator BOMRows { get { return BOMRow.RowsOf(_assembly, ViewType); } }
    }
}

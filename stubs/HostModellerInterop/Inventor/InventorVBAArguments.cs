// Stand-in for the host modeller's interop: the arguments a VBA procedure declares.
namespace Inventor
{
    public class InventorVBAArguments
    {
        internal InventorVBAArguments(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }
}

// Stand-in for the host modeller's interop: a VBA procedure. The stand-in has no VBA engine: running
// a macro prints which one ran.
namespace Inventor
{
    public class InventorVBAMember
    {
        internal InventorVBAMember(InventorVBAComponent component, string name, int argumentCount)
        {
            Parent = component;
            Name = name;
            Arguments = new InventorVBAArguments(argumentCount);
        }

        public InventorVBAComponent Parent { get; private set; }
        public string Name { get; private set; }
        public InventorVBAArguments Arguments { get; private set; }

        public object Execute(ref object Arguments)
        {
            System.Console.WriteLine("macro ran: {0}.{1}.{2}", Parent.Parent.Name, Parent.Name, Name);
            return null;
        }
    }
}

// Stand-in for the host modeller's interop: a toolbar or menu, holding controls.
namespace Inventor
{
    public class CommandBar
    {
        internal CommandBar(string internalName)
        {
            InternalName = internalName;
        }

        public string InternalName { get; private set; }
        public CommandBarControls Controls { get; } = new CommandBarControls();
        public bool Visible { get; set; }
    }
}

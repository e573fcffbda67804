// Stand-in for the host modeller's interop: a toolbar or menu, holding controls.
namespace Inventor
{
    public class CommandBar
    {
        internal CommandBar(string displayName, string internalName)
        {
            DisplayName = displayName;
            InternalName = internalName;
        }

        public string DisplayName { get; private set; }
        public string InternalName { get; private set; }
        public CommandBarControls Controls { get; } = new CommandBarControls();
        public bool Visible { get; set; }
    }
}

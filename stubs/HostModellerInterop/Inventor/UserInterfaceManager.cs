// Stand-in for the host modeller's interop: the host's user interface (environments and command bars).
namespace Inventor
{
    public class UserInterfaceManager
    {
        internal UserInterfaceManager()
        {
            // The host's main frame: its menu bar has Tools, with a Macros submenu.
            Environment main = Environments.Add("FWxMainFrameEnvironment");
            CommandBar tools = new CommandBar("AppToolsMenu");
            tools.Controls.AddPopup(new CommandBar("AppMacroMenu"));
            main.DefaultMenuBar.Controls.AddPopup(tools);
        }

        public Environments Environments { get; } = new Environments();
        public CommandBars CommandBars { get; } = new CommandBars();
    }
}

// Stand-in for the host modeller's interop: the running host application the add-ins talk to.
namespace Inventor
{
    public class Application
    {
        public Application()
        {
            SoftwareVersion = new SoftwareVersion();
            CommandManager = new CommandManager(this);
        }

        public SoftwareVersion SoftwareVersion { get; private set; }

        // No real main window here; dialogs owned by it get no owner.
        public long MainFrameHWND { get { return 0; } }

        public UserInterfaceManager UserInterfaceManager { get; } = new UserInterfaceManager();
        public CommandManager CommandManager { get; private set; }
        public InventorVBAProjects VBAProjects { get; } = new InventorVBAProjects();

        public Documents Documents { get; } = new Documents();
        public bool SilentOperation { get; set; }
        public bool Visible { get; set; }
        // The stand-in is ready as soon as it is created.
        public bool Ready { get { return true; } }

        public void Quit()
        {
        }
    }
}

// Stand-in for the host modeller's interop: one environment, with its menu bar and panel bar.
namespace Inventor
{
    public class Environment
    {
        internal Environment(string internalName)
        {
            InternalName = internalName;
            DefaultMenuBar = new CommandBar(internalName + ":MenuBar");
        }

        public string InternalName { get; private set; }
        public CommandBar DefaultMenuBar { get; private set; }
        public PanelBar PanelBar { get; } = new PanelBar();
    }
}

// Stand-in for the host modeller's interop: a button or popup on a command bar.
namespace Inventor
{
    public class CommandBarControl
    {
        internal CommandBarControl(string internalName, CommandBar commandBar)
        {
            InternalName = internalName;
            CommandBar = commandBar;
        }

        public string InternalName { get; private set; }
        // The bar a popup opens; null for a button.
        public CommandBar CommandBar { get; private set; }
        public bool GroupBegins { get; set; }
    }
}

// Stand-in for the host modeller's interop: a button or popup on a command bar.
namespace Inventor
{
    public class CommandBarControl
    {
        internal CommandBarControl(string internalName, ButtonDefinition definition, CommandBar commandBar)
        {
            InternalName = internalName;
            ControlDefinition = definition;
            CommandBar = commandBar;
        }

        public string InternalName { get; private set; }
        public ButtonDefinition ControlDefinition { get; private set; }
        // The bar a popup opens; null for a button.
        public CommandBar CommandBar { get; private set; }
        public bool GroupBegins { get; set; }
    }
}

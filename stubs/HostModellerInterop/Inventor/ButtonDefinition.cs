// Stand-in for the host modeller's interop: a command definition shown as a button; the host raises
// OnExecute when the button is pressed.
namespace Inventor
{
    public delegate void ButtonDefinitionSink_OnExecuteEventHandler(NameValueMap Context);

    public class ButtonDefinition
    {
        private readonly ControlDefinitions _owner;

        internal ButtonDefinition(Application application, ControlDefinitions owner, string displayName, string internalName)
        {
            Application = application;
            _owner = owner;
            DisplayName = displayName;
            InternalName = internalName;
        }

        public event ButtonDefinitionSink_OnExecuteEventHandler OnExecute;

        public Application Application { get; private set; }
        public string DisplayName { get; private set; }
        public string InternalName { get; private set; }

        public void Execute()
        {
            if (OnExecute != null)
            {
                OnExecute(new NameValueMap());
            }
        }

        public void Delete()
        {
            _owner.Remove(this);
        }
    }
}

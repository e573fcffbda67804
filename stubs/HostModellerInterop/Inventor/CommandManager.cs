// Stand-in for the host modeller's interop: the host's command manager.
namespace Inventor
{
    public class CommandManager
    {
        internal CommandManager(Application application)
        {
            ControlDefinitions = new ControlDefinitions(application);
        }

        public ControlDefinitions ControlDefinitions { get; private set; }
    }
}

// Stand-in for the modelling framework: what the command-line event reports (the arguments after
// the program, as one line); a listener that has dealt with it sets Handled.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class ApplicationEventProcessCommandLineContext : ApplicationEventContext
    {
        public ApplicationEventProcessCommandLineContext(Application application, string commandLineArgs)
            : base(application, application, EventContextTiming.After)
        {
            CommandLineArgs = commandLineArgs;
        }

        public string CommandLineArgs { get; private set; }

        public bool Handled { get; set; }
    }
}

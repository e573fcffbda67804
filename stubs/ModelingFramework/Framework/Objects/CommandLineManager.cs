// Stand-in for the modelling framework: what the application was asked to do on its command line.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class CommandLineManager
    {
        public CommandLineManager(string[] args)
        {
            Parser = new CommandLineParser(args);
        }

        public CommandLineParser Parser { get; private set; }

        /// <summary>Whether the launch asked for the splash screen to be hidden (the application sets it).</summary>
        public bool HideSplashScreen { get; set; }

        /// <summary>Used when a later launch hands its command line to this running instance.</summary>
        public virtual void ReInitializeWithNewCommandLine(string[] args)
        {
            Parser = new CommandLineParser(args);
        }
    }
}

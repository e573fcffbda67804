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

        /// <summary>Used when a later launch hands its command line to this running instance.</summary>
        public virtual void ReInitializeWithNewCommandLine(string[] args)
        {
            Parser = new CommandLineParser(args);
        }

        /// <summary>The first argument after the program that is not a switch ("/x" or "-x").</summary>
        public bool GetFileToOpen(out string fileName)
        {
            string[] args = Parser.Args;
            for (int i = 1; i < args.Length; i++)
            {
                if (!args[i].StartsWith("/") && !args[i].StartsWith("-"))
                {
                    fileName = args[i];
                    return true;
                }
            }
            fileName = null;
            return false;
        }
    }
}

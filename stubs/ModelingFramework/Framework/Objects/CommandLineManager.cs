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

        /// <summary>Whether the application is acting on its command line.</summary>
        public bool ProcessingCommandLine { get; set; }

        /// <summary>The file the command line asks to open: its first argument that is not an
        /// option (/name[:value] or -name[:value], the name no folder); false when there is none.</summary>
        public virtual bool GetFileToOpen(out string fileName)
        {
            fileName = System.Array.Find(Parser.Arguments, a => !IsOption(a)) ?? string.Empty;
            return fileName.Length > 0;
        }

        /// <summary>Whether the command line carries options besides the file.</summary>
        public virtual bool UserOptions()
        {
            return System.Array.Exists(Parser.Arguments, IsOption);
        }

        protected static bool IsOption(string argument)
        {
            int colon = argument.IndexOf(':');
            string name = colon < 0 ? argument : argument.Substring(0, colon);
            return (name.StartsWith("/") || name.StartsWith("-")) && name.IndexOfAny(new[] { '/', '\\' }, 1) < 0;
        }

        /// <summary>Used when a later launch hands its command line to this running instance.</summary>
        public virtual void ReInitializeWithNewCommandLine(string[] args)
        {
            Parser = new CommandLineParser(args);
        }
    }
}

// Stand-in for the modelling framework: the application's command line, program path first.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class CommandLineParser
    {
        private readonly string[] mArgs;

        public CommandLineParser(string[] args)
        {
            mArgs = args;
        }

        /// <summary>The arguments after the program.</summary>
        public string[] Arguments
        {
            get { return mArgs.Length > 0 ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(mArgs, 1)) : mArgs; }
        }

        public string ApplicationName
        {
            get { return mArgs.Length > 0 ? mArgs[0] : string.Empty; }
        }
    }
}

// Stand-in for the modelling framework: shows help topics; here the topic asked for is written to
// the console (no help viewer).
using System;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Framework.Services
{
    public class OnlineHelpService
    {
        public OnlineHelpService(Application application)
        {
            Application = application;
        }

        public Application Application { get; private set; }

        public virtual void ShowHelp(string topic)
        {
            Console.WriteLine("help {0}", topic);
        }
    }
}

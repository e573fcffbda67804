// Stand-in for the modelling framework: the application object, keeping the activated plug-ins,
// the type factories they hand over and the commands they create.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Application : IApplication
    {
        private readonly List<IPlugIn> mPlugIns = new List<IPlugIn>();
        private readonly RegisteredTypeFactories mRegisteredTypeFactories = new RegisteredTypeFactories();
        private readonly CommandManager mCommandManager = new CommandManager();

        public IList<IPlugIn> PlugIns
        {
            get { return mPlugIns; }
        }

        public RegisteredTypeFactories RegisteredTypeFactories
        {
            get { return mRegisteredTypeFactories; }
        }

        public CommandManager CommandManager
        {
            get { return mCommandManager; }
        }
    }
}

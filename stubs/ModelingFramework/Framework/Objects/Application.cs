// Stand-in for the modelling framework: the application object, keeping the activated plug-ins,
// the type factories they hand over, the commands they create and the services they register.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Application : IApplication
    {
        private readonly List<IPlugIn> mPlugIns = new List<IPlugIn>();
        private readonly RegisteredTypeFactories mRegisteredTypeFactories = new RegisteredTypeFactories();
        private readonly CommandManager mCommandManager = new CommandManager();

        /// <summary>The new application is the running one (Singletons.Application).</summary>
        public Application()
        {
            Singletons.Application = this;
        }

        /// <summary>The running application.</summary>
        public static Application ApplicationInstance
        {
            get { return Singletons.Application as Application; }
        }

        private readonly Settings.EnvironmentsSettings.EnvironmentSettings mEnvironmentSettings = new Settings.EnvironmentsSettings.EnvironmentSettings();

        /// <summary>The user's environment settings.</summary>
        public Settings.EnvironmentsSettings.EnvironmentSettings EnvironmentSettings
        {
            get { return mEnvironmentSettings; }
        }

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

        private readonly ServiceManager mServiceManager = new ServiceManager();

        public ServiceManager ServiceManager
        {
            get { return mServiceManager; }
        }

        private readonly SettingsManager mSettings = new SettingsManager();
        private bool mAbortRender;

        public SettingsManager Settings
        {
            get { return mSettings; }
        }

        /// <summary>Whether the render under way has been asked to stop.</summary>
        public bool RenderAborted
        {
            get { return mAbortRender; }
        }

        public bool AbortRender(bool abort)
        {
            bool previous = mAbortRender;
            mAbortRender = abort;
            return previous;
        }

        private readonly EventManager mEventManager = new EventManager();

        public EventManager EventManager
        {
            get { return mEventManager; }
        }

        public Document ActiveDocument { get; set; }

        IDocument IApplication.ActiveDocument
        {
            get { return ActiveDocument; }
        }

        private readonly List<Document> mDocuments = new List<Document>();
        private readonly Autodesk.Catalyst.Components.Framework.Events.ApplicationEvents mApplicationEvents = new Autodesk.Catalyst.Components.Framework.Events.ApplicationEvents();

        /// <summary>The open documents.</summary>
        public IList<Document> Documents
        {
            get { return mDocuments; }
        }

        public Autodesk.Catalyst.Components.Framework.Events.ApplicationEvents ApplicationEvents
        {
            get { return mApplicationEvents; }
        }

        public Autodesk.Catalyst.Components.Framework.Settings.GeneralAppSettings GeneralAppSettings { get; set; } = new Autodesk.Catalyst.Components.Framework.Settings.GeneralAppSettings();

        public Core.Utility.ApplicationInformation ApplicationInformation
        {
            get { return Core.Utility.ApplicationInformation.Instance; }
        }

        public Application ClientApplication
        {
            get { return this; }
        }

        private readonly Dictionary<int, string> mLaunchInfo = new Dictionary<int, string>();
        private MainFrame mMDIParent;

        public MainFrame MDIParent
        {
            get { return mMDIParent ?? (mMDIParent = new MainFrame(this)); }
        }

        public CommandLineManager CommandLineManager { get; protected set; }

        /// <summary>What a launch asked to open, under the cookie its window message carries.</summary>
        public IDictionary<int, string> LaunchInfo
        {
            get { return mLaunchInfo; }
        }

        public void AddLaunchInfo(int cookie, string launchInfo)
        {
            mLaunchInfo[cookie] = launchInfo;
        }
    }
}

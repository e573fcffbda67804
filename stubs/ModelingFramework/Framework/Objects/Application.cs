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
            mDocuments = new Documents(this);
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

        private readonly HotKeyManager mHotKeyManager = new HotKeyManager();

        /// <summary>The keys the application's commands are started with.</summary>
        public HotKeyManager HotKeyManager
        {
            get { return mHotKeyManager; }
        }

        private readonly TransactionManager mTransactionManager = new TransactionManager();

        /// <summary>The undo record of the application's documents.</summary>
        public TransactionManager TransactionManager
        {
            get { return mTransactionManager; }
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

        /// <summary>Tells the host that long work is still going (the stand-in host watches nothing).</summary>
        public void Heartbeat()
        {
        }

        private readonly EventManager mEventManager = new EventManager();

        public EventManager EventManager
        {
            get { return mEventManager; }
        }

        private Document mActiveDocument;

        /// <summary>The active document; a change deactivates the old one, then activates the new one
        /// (each Before, then After), then the commands' state is brought up to date and a visible new one's frame is
        /// brought to the front of the main window (its active MDI child).</summary>
        public Document ActiveDocument
        {
            get { return mActiveDocument; }
            set
            {
                if (value == mActiveDocument)
                    return;
                EventContextTiming[] timings = { EventContextTiming.Before, EventContextTiming.After };
                foreach (EventContextTiming timing in timings)
                    if (mActiveDocument != null)
                        mEventManager.DocumentEvents.FireDocumentDeactivated(new Events.DocumentEventContext(this, this, mActiveDocument, timing));
                mActiveDocument = value;
                foreach (EventContextTiming timing in timings)
                    if (value != null)
                        mEventManager.DocumentEvents.FireDocumentActivated(new Events.DocumentEventContext(this, this, value, timing));
                mCommandManager.UpdateUI();
                if (value != null && value.Visible && value.Frame != null)
                    value.Frame.Activate();
            }
        }

        /// <summary>Makes the open document the active one.</summary>
        public void SetActiveDocument(Document document)
        {
            document.Activate();
        }

        IDocument IApplication.ActiveDocument
        {
            get { return ActiveDocument; }
        }

        private readonly Documents mDocuments;
        private readonly Autodesk.Catalyst.Components.Framework.Events.ApplicationEvents mApplicationEvents = new Autodesk.Catalyst.Components.Framework.Events.ApplicationEvents();

        /// <summary>The open documents.</summary>
        public Documents Documents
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

        private readonly Interfaces.Framework.Translators mTranslators = new Interfaces.Framework.Translators();
        private Clipboard mClipboard;
        private Core.Utility.ApplicationInformation mOwnInformation;

        /// <summary>The translators of the plug-ins.</summary>
        public Interfaces.Framework.Translators Translators
        {
            get { return mTranslators; }
        }

        public Clipboard Clipboard
        {
            get { return mClipboard; }
        }

        private string mHelpNamespace;

        /// <summary>The help the application's help commands open; a path the application names from its own
        /// folder ("/../Resources/...") is resolved there.</summary>
        public string HelpNamespace
        {
            get { return mHelpNamespace; }
            set { mHelpNamespace = value != null && (value.StartsWith("/..") || value.StartsWith("\\..")) ? System.IO.Path.GetFullPath(Core.Utility.Configuration.ApplicationLocation.FullName + value.Replace('\\', '/')) : value; }
        }

        private string mStatusBarText;

        /// <summary>The text the main window's status bar shows (the host's status bar, where it made one).</summary>
        public string StatusBarText
        {
            get { return mStatusBarText; }
            set
            {
                mStatusBarText = value;
                if (MDIParent.ControlSupport != null && MDIParent.ControlSupport.SupportForStatusBar != null)
                    MDIParent.ControlSupport.SupportForStatusBar.Text = value;
            }
        }

        public virtual Core.Localization.EulaValidationType EulaValidationMethod
        {
            get { return Core.Localization.EulaValidationType.External; }
        }

        #region What an application overrides; the framework calls it while the application starts

        protected virtual Core.Utility.ApplicationInformation GetApplicationInformation()
        {
            return Core.Utility.ApplicationInformation.Instance;
        }

        protected virtual Clipboard CreateClipboard()
        {
            return new Clipboard(this);
        }

        protected virtual void InitializeServices()
        {
        }

        /// <summary>The files in the plug-ins folder to load as plug-ins.</summary>
        public virtual System.IO.FileInfo[] GetDllNamesForStartup(System.IO.DirectoryInfo pluginsDirectory)
        {
            return pluginsDirectory.GetFiles("*.dll");
        }

        protected virtual void BuildApplicationMenu()
        {
        }

        protected virtual void BuildQuickAccessToolBar()
        {
        }

        protected virtual void PostInitialize()
        {
        }

        /// <summary>The first of the ports a launcher may reach the application on.</summary>
        public virtual int GetLauncherPortStart()
        {
            return 0;
        }

        public virtual int GetNumLauncherPorts()
        {
            return 0;
        }

        /// <summary>Opens the port for launchers; false when it cannot be had.</summary>
        public virtual bool OpenThisPort(int portNum)
        {
            return false;
        }

        public virtual void ShowWelcomeScreen()
        {
        }

        /// <summary>Opens a new document; the framework has no document type of its own.</summary>
        public virtual Document OpenDocument()
        {
            return null;
        }

        #endregion

        /// <summary>The first part of the start, when the host creates the application: its own
        /// information (the running one, which the host set, stays), its clipboard and its services,
        /// among them the application service the host asks for the time-out date.</summary>
        public void Initialize()
        {
            Core.Utility.ApplicationInformation running = Core.Utility.ApplicationInformation.Instance;
            mOwnInformation = GetApplicationInformation();
            Core.Utility.ApplicationInformation.Instance = running;
            mClipboard = CreateClipboard();
            InitializeServices();
        }

        /// <summary>The rest of the start, once the host lets the application run: the framework's own
        /// commands, the host's renderer plug-in, the plug-ins (the files GetDllNamesForStartup names in the plug-ins folder, then the more files given), the
        /// application menu and quick access toolbar, PostInitialize, a launcher port, the welcome
        /// screen and the command line; then the application is ready.</summary>
        public void Run(System.IO.DirectoryInfo pluginsDirectory, IEnumerable<System.IO.FileInfo> morePlugIns)
        {
            List<System.IO.FileInfo> files = new List<System.IO.FileInfo>(GetDllNamesForStartup(pluginsDirectory));
            files.AddRange(morePlugIns);
            CreateCommands();
            // The host's own renderer plug-in, activated first, which the display plug-in hands renderer creation to and which
            // adds the camera events and hands over the model layer's types (in the model layer's stand-in, which sits above
            // this one, so it is found by name).
            System.Type renderer = System.Type.GetType("Autodesk.Catalyst.Components.Framework.Objects.HostRendererPlugIn, ModelingFrameworkModel");
            // An assembly is looked at once: the renderer's, which is in the plug-ins folder too, and one also named.
            List<System.Reflection.Assembly> assemblies = new List<System.Reflection.Assembly>();
            if (renderer != null)
            {
                mPlugIns.Add((IPlugIn)System.Activator.CreateInstance(renderer));
                mPlugIns[mPlugIns.Count - 1].OnActivate(this);
                mRegisteredTypeFactories.AddRange(mPlugIns[mPlugIns.Count - 1].RegisteredTypeFactories);
                assemblies.Add(renderer.Assembly);
            }
            List<IPlugIn> loaded = new List<IPlugIn>();
            foreach (System.IO.FileInfo file in files)
                loaded.AddRange(LoadPlugIns(file, assemblies));
            // Plug-ins flagged AutoCreateCommands have their commands made as they load; the others
            // just before the user interface, which refers to them.
            foreach (IPlugIn plugIn in loaded)
                if ((plugIn.Flags & PlugInFlags.AutoCreateCommands) != 0)
                    plugIn.OnCreateCommands();
            foreach (IPlugIn plugIn in loaded)
                if ((plugIn.Flags & PlugInFlags.AutoCreateCommands) == 0)
                    plugIn.OnCreateCommands();

            // The application menu comes first: plug-ins put their items under its entries.
            BuildApplicationMenu();
            foreach (IPlugIn plugIn in loaded)
                plugIn.OnCreateUI();
            BuildQuickAccessToolBar();
            PostInitialize();

            int first = GetLauncherPortStart();
            for (int port = first; port < first + GetNumLauncherPorts(); port++)
            {
                if (OpenThisPort(port))
                {
                    RemotingSupport.BaseRemoteConnector.RecordOpenedPort(SettingsPath(), port);
                    break;
                }
            }

            ShowWelcomeScreen();
            if (CommandLineManager != null)
                ApplicationEvents.FireProcessCommandLine(new Events.ApplicationEventProcessCommandLineContext(this, string.Join(" ", CommandLineManager.Parser.Arguments)));
            ApplicationEvents.FireReady(new Events.ApplicationEventContext(this, this, EventContextTiming.After));
        }

        /// <summary>The end of the application, when its main window has closed (or the host ends without it): the close
        /// event, then its plug-ins are deactivated, the last activated first.</summary>
        public void Close()
        {
            ApplicationEvents.FireClose(new Events.ApplicationEventContext(this, this, EventContextTiming.After));
            for (int i = mPlugIns.Count - 1; i >= 0; --i)
                mPlugIns[i].OnDeactivate();
        }

        /// <summary>The framework's own commands, which the application menu, quick access toolbar and
        /// help menu hand to their items, the select command, active while no other runs, Cut and Copy, and the view commands.</summary>
        private void CreateCommands()
        {
            mCommandManager.Commands.Add(new SelectCommand(this));
            mCommandManager.Commands.Add(new UndoRedoCommand(this, false));
            mCommandManager.Commands.Add(new UndoRedoCommand(this, true));
            mCommandManager.Commands.Add(new FileCloseCommand(this));
            mCommandManager.Commands.Add(new ExitCommand(this));
            mCommandManager.Commands.Add(new PrintCommand(this, Interfaces.Names.Commands.CommandPrint));
            mCommandManager.Commands.Add(new PrintCommand(this, Interfaces.Names.Commands.CommandPrintPreview));
            mCommandManager.Commands.Add(new PrintCommand(this, Interfaces.Names.Commands.CommandPrintSetup));
            mCommandManager.Commands.Add(new ApplicationOptionsCommand(this));
            mCommandManager.Commands.Add(new CIPCommand(this));
            mCommandManager.Commands.Add(new AboutCommand(this));
            mCommandManager.Commands.Add(new ClipboardEditCommand(this, true));
            mCommandManager.Commands.Add(new ClipboardEditCommand(this, false));
            // the view commands (the model's empty command among them)
            foreach (string name in new[] {
                Interfaces.Names.Commands.CommandACNavigationBar, Interfaces.Names.Commands.CommandACShowLastWheel,
                Interfaces.Names.Commands.CommandACShowMotion, Interfaces.Names.Commands.CommandACViewCube,
                Interfaces.Names.Commands.CommandConstrainedOrbit, Interfaces.Names.Commands.CommandEmptyForModel,
                Interfaces.Names.Commands.CommandLookAt, Interfaces.Names.Commands.CommandOrientOrbit,
                Interfaces.Names.Commands.CommandRenderingHiddenLine,
                Interfaces.Names.Commands.CommandRenderingRealistic,
                Interfaces.Names.Commands.CommandRenderingShaded,
                Interfaces.Names.Commands.CommandRenderingShadedWithEdges,
                Interfaces.Names.Commands.CommandRenderingWireframe,
                Interfaces.Names.Commands.CommandRenderingWireframeModelEdges,
                Interfaces.Names.Commands.CommandViewHome, Interfaces.Names.Commands.CommandViewOrthographic,
                Interfaces.Names.Commands.CommandViewPerspective,
                Interfaces.Names.Commands.CommandViewPerspectiveOrthoFaces,
                Interfaces.Names.Commands.CommandZoom,
                Interfaces.Names.Commands.CommandZoomFit, Interfaces.Names.Commands.CommandZoomPan,
                Interfaces.Names.Commands.CommandZoomPanCMB, Interfaces.Names.Commands.CommandZoomSelected,
                Interfaces.Names.Commands.CommandZoomWindow })
                mCommandManager.Commands.Add(new PlainCommand(this, name));
        }

        /// <summary>Loads the file's plug-ins and translators; a file that is no assembly has none.</summary>
        private List<IPlugIn> LoadPlugIns(System.IO.FileInfo file, List<System.Reflection.Assembly> assemblies)
        {
            List<IPlugIn> plugIns = new List<IPlugIn>();
            System.Reflection.Assembly assembly;
            try
            {
                assembly = System.Reflection.Assembly.LoadFrom(file.FullName);
            }
            catch (System.BadImageFormatException)
            {
                return plugIns;
            }
            if (assemblies.Contains(assembly))
                return plugIns;
            assemblies.Add(assembly);
            System.Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // Types whose fields need an assembly this runtime lacks (WPF under Mono) are left out.
                types = System.Array.FindAll(e.Types, t => t != null);
            }
            foreach (System.Type type in types)
            {
                if (type.IsAbstract || type.IsInterface)
                    continue;
                bool isPlugIn;
                try
                {
                    isPlugIn = typeof(IPlugIn).IsAssignableFrom(type);
                }
                catch (System.TypeLoadException)
                {
                    // so is a type whose fields need one (the check loads the type)
                    continue;
                }
                if (isPlugIn)
                {
                    IPlugIn plugIn = (IPlugIn)System.Activator.CreateInstance(type);
                    mPlugIns.Add(plugIn);
                    plugIn.OnActivate(this);
                    if (plugIn.RegisteredTypeFactories != null)
                        mRegisteredTypeFactories.AddRange(plugIn.RegisteredTypeFactories);
                    plugIns.Add(plugIn);
                }
                else if (typeof(Interfaces.Framework.ITranslator).IsAssignableFrom(type))
                {
                    Interfaces.Framework.ITranslator translator = (Interfaces.Framework.ITranslator)System.Activator.CreateInstance(type);
                    translator.OnActivate(this);
                    mTranslators.Add(new Interfaces.Framework.Translator(translator));
                }
            }
            return plugIns;
        }

        /// <summary>The application's settings folder: application data\Autodesk\internal name\language,
        /// the language the user runs it in, else the one it was installed in (HKLM MUILANG), else en-US.</summary>
        private static string SettingsPath()
        {
            Core.Utility.ApplicationInformation information = Core.Utility.ApplicationInformation.Instance;
            string path = Core.Localization.LanguageSetting.GetSettingPathForFusionLauncher(information.InternalName);
            if (path.Length > 0)
                return path;
            string language = "en-US";
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Autodesk\" + information.ProductNameInRegistry + @"\" + information.ProductVersionInRegistry))
            {
                if (key != null && key.GetValue("MUILANG") != null)
                    language = key.GetValue("MUILANG").ToString();
            }
            return System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Autodesk"), information.InternalName), language);
        }
    }
}

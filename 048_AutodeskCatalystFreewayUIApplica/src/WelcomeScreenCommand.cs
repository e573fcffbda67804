namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    using System.IO;
    using System.Windows.Forms;

    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;

    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

    #region WelcomeScreenCommand

    /// <summary>
    /// Shows the welcome screen beside the main window: new and open, the recently used documents and
    /// whether the screen shows at start.
    /// </summary>
    public class WelcomeScreenCommand : Command
    {
        public WelcomeScreenCommand(Application application)
            : base(application)
        {
        }

        ~WelcomeScreenCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return "FreewayWelcomeScreenCommand";
            }
        }

        public override bool IsExclusive()
        {
            return false;
        }

        protected override void OnExecute()
        {
            new WelcomeScreenForm(Application).Show(Application.MDIParent.Window);
        }
    }

    #endregion

    #region WelcomeScreenForm

    class WelcomeScreenForm : Form
    {
        private readonly Application mApplication;

        public WelcomeScreenForm(Application application)
        {
            mApplication = application;
            Text = application.ApplicationInformation.Name;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            panel.Controls.Add(CommandButton(ApplicationMenuStandardItems.New, "FreewayFileNewCommand"));
            panel.Controls.Add(CommandButton(ApplicationMenuStandardItems.Open, "FreewayFileOpenCommand"));

            // The recently used documents open as from the application menu's list
            foreach (IMRUEntry entry in application.ApplicationMenu.MostRecentlyUsed.ReadMRUList())
            {
                ApplicationMenuDocuemntItem item = new ApplicationMenuDocuemntItem(entry.FullFilePath) { FullName = entry.FullFilePath };
                LinkLabel link = new LinkLabel { Text = Path.GetFileName(entry.FullFilePath), AutoSize = true };
                link.LinkClicked += (sender, e) => Run(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.FileOpenFromMRUCommand, item);
                panel.Controls.Add(link);
            }

            ViewSettings viewSettings = ((IFreewayApplication)application).FreewayViewSettings as ViewSettings;
            if (null != viewSettings)
            {
                CheckBox showAtStart = new CheckBox { Text = Properties.Resources.WelcomeShowAtStart, Checked = viewSettings.ShowFreewayWelcomeScreen, AutoSize = true };
                showAtStart.CheckedChanged += (sender, e) => viewSettings.ShowFreewayWelcomeScreen = showAtStart.Checked;
                panel.Controls.Add(showAtStart);
            }
            Controls.Add(panel);
        }

        private Button CommandButton(ApplicationMenuStandardItems standardItem, string command)
        {
            Button button = new Button { Text = mApplication.ApplicationMenu.GetStandardMenuItem(standardItem).Text, AutoSize = true };
            button.Click += (sender, e) => Run(command, null);
            return button;
        }

        private void Run(string command, object context)
        {
            Close();
            mApplication.CommandManager.Commands[command].Execute(context);
        }
    }

    #endregion
}

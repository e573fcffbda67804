// Stand-in for the modelling framework: its own Options command, which shows the application's
// general settings to change.
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class ApplicationOptionsCommand : Command
    {
        public ApplicationOptionsCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return Interfaces.Names.Commands.CommandApplicationOptions; }
        }

        protected override void OnExecute()
        {
            using (Form dialog = new Form { Text = Application.ApplicationInformation.Name, Width = 400, Height = 400, StartPosition = FormStartPosition.CenterParent })
            {
                dialog.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = Application.GeneralAppSettings });
                dialog.ShowDialog();
            }
        }
    }
}

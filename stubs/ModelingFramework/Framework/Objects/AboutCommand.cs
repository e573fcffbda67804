// Stand-in for the modelling framework: its own About command, which names the product and its version.
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class AboutCommand : Command
    {
        public AboutCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return Interfaces.Names.Commands.CommandAbout; }
        }

        protected override void OnExecute()
        {
            Core.Utility.ApplicationInformation information = Application.ApplicationInformation;
            MessageBox.Show(string.Format("{0} {1}.{2}.{3}.{4}", information.Name, information.MajorVersion, information.MinorVersion,
                information.BuildVersion, information.RevisionVersion), information.Name);
        }
    }
}

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Ends the vault session; the active document's browser drops its vault icon.
    /// </summary>
    public class CommandVaultLogOut : Command
    {
        public CommandVaultLogOut(Application application)
            : base(application) { }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.CommandVaultLogOut; }
        }

        public override bool Enabled
        {
            // Available only while a user is logged in.
            get { return VaultUtility.VaultService(Application).AnyUserLoggedIn; }
        }

        protected override void OnExecute()
        {
            VaultUtility.VaultService(Application).LogOut();

            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            BrowserManager browserManager = FreewayBrowserPlugIn.BrowserManager;
            BrowserControl browserControl = document == null || browserManager == null ? null : browserManager.GetBrowserControlFor(document);
            if (browserControl != null)
            {
                TopBrowserComponentNode topCompNode = browserControl.AssemblyTree.TopComponent as TopBrowserComponentNode;
                topCompNode.AddRemoveVaultGadget(false);
            }
        }
    }
}

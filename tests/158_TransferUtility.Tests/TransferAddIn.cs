using System;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Library.Common.ContentCenter.Objects;
using Inventor;
using TransferUtility;
using TransferUtility.UI;

// Test stand-in for the content center add-in: its "LibraryTransfer" command starts the transfer
// the way the add-in does (desktop content folder from TU_DC), and answers the tool's dialogs.
public class TransferAddIn : ApplicationAddInServer
{
    private Inventor.Application m_app;

    public void Activate(ApplicationAddInSite site, bool firstTime)
    {
        m_app = site.Application;
        m_app.CommandManager.ControlDefinitions.AddButtonDefinition("Library Transfer", "LibraryTransfer", CommandTypesEnum.kFilePropertyEditCmdType).OnExecute += Run;
    }

    private void Run(NameValueMap context)
    {
        InvAppWrapper.DCLocation = System.Environment.GetEnvironmentVariable("TU_DC");
        InvAppWrapper.InventorVersion = m_app.SoftwareVersion.DisplayVersion;
        Timer answer = new Timer { Interval = 200 };
        answer.Tick += delegate
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is MessageBoxForm)
                    form.DialogResult = DialogResult.Yes;
                else if (form is MigrationResultForm)
                    form.Close();
            }
        };
        answer.Start();
        Console.WriteLine("transfer " + TransferStarter.Instance.RunTransferCommand(true, null));
    }

    public void Deactivate()
    {
    }

    public void ExecuteCommand(int commandID)
    {
    }

    public object Automation
    {
        get { return null; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Connectivity.Library.Common.ContentCenter.Objects;
using Inventor;
using TransferUtility;
using TransferUtility.UI;

// Test stand-in for the content center add-in: its "LibraryTransfer" command starts the migration
// the way the add-in does (desktop content folder from TU_DC), and answers the tool's dialogs;
// "LibraryTransferGuide" opens the transfer wizard for a user to click through, or, with TU_USER
// set to "user;password,password...;server;database", for a scripted user (see Guide).
public class TransferAddIn : ApplicationAddInServer
{
    private Inventor.Application m_app;

    public void Activate(ApplicationAddInSite site, bool firstTime)
    {
        m_app = site.Application;
        m_app.CommandManager.ControlDefinitions.AddButtonDefinition("Library Transfer", "LibraryTransfer", CommandTypesEnum.kFilePropertyEditCmdType).OnExecute += Run;
        m_app.CommandManager.ControlDefinitions.AddButtonDefinition("Library Transfer Guide", "LibraryTransferGuide", CommandTypesEnum.kFilePropertyEditCmdType).OnExecute += Guide;
        m_app.CommandManager.ControlDefinitions.AddButtonDefinition("Clear Desktop Content", "ClearDesktopContent", CommandTypesEnum.kFilePropertyEditCmdType).OnExecute += Clear;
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

    // The user removes every library from the desktop content folder.
    private void Clear(NameValueMap context)
    {
        string dc = System.Environment.GetEnvironmentVariable("TU_DC");
        System.IO.Directory.Delete(dc, true);
        System.IO.Directory.CreateDirectory(dc);
    }

    // The scripted user picks server to desktop content, signs in with each password in turn
    // until one is taken, keeps the libraries checked as listed, and closes the wizard when the
    // transfer is done; it prints each message box's text (Mono's message box keeps it in
    // msgbox_text) and the transfer's result line.
    private void Guide(NameValueMap context)
    {
        InvAppWrapper.DCLocation = System.Environment.GetEnvironmentVariable("TU_DC");
        InvAppWrapper.InventorVersion = m_app.SoftwareVersion.DisplayVersion;
        string script = System.Environment.GetEnvironmentVariable("TU_USER");
        bool pause = System.Environment.GetEnvironmentVariable("TU_PAUSE") != null;
        Timer user = new Timer { Interval = 200 };
        if (script != null)
        {
            string[] input = script.Split(';');
            Queue<string> passwords = new Queue<string>(input[1].Split(','));
            user.Tick += delegate
            {
                List<Form> forms = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                Form box = forms.FirstOrDefault(f => f.GetType().DeclaringType == typeof(MessageBox));
                WizardFrame wizard = forms.OfType<WizardFrame>().FirstOrDefault();
                if (box != null)
                {
                    Console.WriteLine("message: " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                    return;
                }
                if (wizard == null)
                    return;
                if (pause)
                {
                    // With TU_PAUSE set, the transfer step waits as it opens until a line comes in.
                    pause = false;
                    wizard.GetStep("Step4").ParentChanged += delegate { Console.WriteLine("paused"); Console.ReadLine(); };
                }
                Func<string, Control> find = name => wizard.Controls.Find(name, true).Single();
                BaseStep step = find("panelStep").Controls.OfType<BaseStep>().Single();
                if (step is StepOptions)
                    ((RadioButton)find("rdoRC2DC")).Checked = true;
                else if (step is StepLogin)
                {
                    find("txtUserName").Text = input[0];
                    find("txtPassword").Text = passwords.Dequeue();
                    find("txtServer").Text = input[2];
                    find("txtDatabase").Text = input[3];
                }
                if (step is StepTransfering)
                {
                    if (wizard.btnCancel.Text == WizardFrame.STRCLOSE)
                    {
                        Console.WriteLine("result: " + find("lblLibraryProgress").Text);
                        wizard.Close();
                    }
                }
                else if (wizard.btnNext.Enabled)
                    wizard.BeginInvoke(new MethodInvoker(wizard.btnNext.PerformClick));
            };
            user.Start();
        }
        Console.WriteLine("wizard " + TransferStarter.Instance.RunTransferCommand(false, null));
        user.Dispose();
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

using System;
using System.Windows.Input;
using Autodesk.Windows;

namespace Autodesk.AutoCAD.Windows.Sync
{
    /// <summary>
    /// The entry in the info-center sign-in drop-down that tells what the online services keep.
    /// </summary>
    internal class AboutAutodeskCloudMenuItem : ApplicationMenuItem, ICommand
    {
        public AboutAutodeskCloudMenuItem()
        {
            Id = "AcAboutCloud";
            Text = ResxResource.GetString("AboutCloud");
            CommandHandler = this;
            ComponentManager.InfoCenterToolBar.WebServicesLoginButton.Items.Add(this);
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var taskDlg = new TaskDialog { WindowTitle = Text, MainInstruction = Text, ContentText = ResxResource.GetString("AboutCloudMessage") };
            taskDlg.Buttons.Add(new TaskDialogButton(1, "OK"));
            taskDlg.Show(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle);
        }
    }
}

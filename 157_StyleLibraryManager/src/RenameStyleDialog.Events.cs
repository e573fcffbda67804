using System.Windows.Forms;
using Autodesk.JalbeMex.StyleManager;

namespace StyleLibraryManager {

public partial class RenameStyleDialog {
	private void HelpButton_Click(object sender, System.EventArgs e)
	{
		string helpFileName = Utilities.HelpFileName;
		string helpPage = HelpPage;
		Utilities.DisplayHelpTopic(ref helpFileName, ref helpPage);
	}

	private void MyBase_HelpRequested(object sender, HelpEventArgs hlpevent)
	{
		this.HelpButton_Click(sender, hlpevent);
		hlpevent.Handled = true;
	}
}
}

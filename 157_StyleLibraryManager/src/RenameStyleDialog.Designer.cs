namespace StyleLibraryManager
{
	public partial class RenameStyleDialog
	{
		public RenameStyleDialog()
		{
			Load += Dialog_Load;
			Closing += Dialog_Closing;
			HelpRequested += MyBase_HelpRequested;

			RxInventorUtilitiesInterop.Utilities inventorUtilities = new RxInventorUtilitiesInterop.Utilities();
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(inventorUtilities.CurrentLocaleName);
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(inventorUtilities.CurrentLocaleName);

			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components is not null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private const string HelpPage = "StyleLibraryManager_RenameStyleDialog_Dialog.htm";
	}
}

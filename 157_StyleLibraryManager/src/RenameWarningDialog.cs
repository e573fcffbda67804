/*
 * Sets the calling thread's culture and UI culture from the utilities object's locale, then builds
 * the dialog, so its localized resources follow that locale.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace StyleLibraryManager
{
    public partial class RenameWarningDialog : Form
    {
        public RenameWarningDialog()
        {
            //Force culture info
            RxInventorUtilitiesInterop.Utilities oUtilities = new RxInventorUtilitiesInterop.Utilities();
            Thread.CurrentThread.CurrentCulture = new CultureInfo(oUtilities.CurrentLocaleName);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(oUtilities.CurrentLocaleName);

            // Runs after the culture change because the designer's resource lookups read the
            // thread's current UI culture.
            InitializeComponent();
        }
    }
}

using System;
using System.Collections.Generic;
using JalbeMex.InvAIRLookContent;
using JalbeMex.InvAIRLookResources;
using JalbeMex.Util;
using System.Windows.Shell;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows;
using Autodesk.Windows;
using AppMenu = JalbeMex.InvAIRLookContent.AppMenu;

namespace InventorApp
{
	/// <summary>
    /// Interaction logic for InventorPage.xaml
    /// </summary>
    public partial class InventorPage : CommonPage
  {
    // these arrays are assigned in the RibbonPanel getter using data supplied by the ribbon
    // platform.  It corresponds to the optionally added OEM supplied ribbon components.
		private String[] oemRibbonNames;
    private IntPtr[] oemRibbonXamlDataPtrs;
    private int[] oemRibbonXamlDataLengths;

    static InventorPage()
    {
      // Handlers are attached once per type, so they run for every page and must not use instance
      // state.
      AppMenu.AppFileBrowser.AppMenuOpening += ApplicationMenu_Opening;
      AppMenu.AppFileBrowser.AppMenuClosing += ApplicationMenu_Closing;

      // Initialize the flow ribbon control to display the tab ContextMenu only when the environment variable is set to "1".
      InvFlowRibbonControl.ShowTabContextMenu(Environment.GetEnvironmentVariable("InventorRibbonShowTabContextMenu") == "1");
    }

		public InventorPage(IRibbonMessages ribbonMessages, int iIconColorTheme, int iRibbonAppearance) : 
        base(ribbonMessages, iIconColorTheme, iRibbonAppearance)
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Called by the base class to get the RibbonPanel item at initialization time 
    /// The base class operates on the InVAIRLookContent.MultipleRibbonsPanel type so
    /// this method must return that type.
		/// </summary>
		protected override MultipleRibbonsPanel GetRibbonPanel()
		{
			return RibbonPanel;
		}

		public MultipleRibbonsPanel RibbonPanel
		{
			get
			{
        // due to the generated code below you need to do a FindName on the name of the component
        // in the Xaml file because otherwise the object is not reset (due to the async nature of
        // the ribbon platform).  If you set the m_ribbonPanel to Nothing then you get a compile
        // error that you need to do it.  To be safe do the myRibbonPanelName trick to make sure
        // you have the correct reference.
				if (m_ribbonPanel == null)
				{
					// FindName is used because m_ribbonPanel may still be null here; the name must
					// match the x:Name in the XAML.
					object rpObj = this.FindName("m_ribbonPanel");
					if (rpObj != null && rpObj is MultipleRibbonsPanel)
					{
            m_ribbonPanel = rpObj as MultipleRibbonsPanel;
					}
				}

        // Hide the OEM ribbon tabs that are not specified by this data.
    		CommonPage.RibbonMessageHandler.GetOEMRibbons(out oemRibbonNames, out oemRibbonXamlDataPtrs, out oemRibbonXamlDataLengths);

        // An empty name list means the host listed no OEM ribbons, so nothing is removed and every
        // child stays.
        if (oemRibbonNames.Length > 0)
        {
			    // copy the existing child controls to an array for which we can iterate and remove
			    // items from the actual children array.
			    Object[] rpArray = new object[m_ribbonPanel.Children.Count];
			    m_ribbonPanel.Children.CopyTo(rpArray, 0);

			    foreach (Object childItem in rpArray)
			    {
				    if (childItem is InvFlowRibbonControl)
				    {
					    InvFlowRibbonControl ribCtl = childItem as InvFlowRibbonControl;
					    // Only flow ribbon controls are filtered; other children stay whatever
					    // their Id.
					    if (Array.IndexOf<String>(oemRibbonNames, ribCtl.Id) < 0)
					    {
						    m_ribbonPanel.Children.Remove(ribCtl);
					    }
				    }
			    }
        }

				return m_ribbonPanel;
			}
		}

    /// <summary>
    /// These return whatever the last RibbonPanel read stored, and null before the first read.
    /// </summary>
    protected override String[] GetOEMRibbonNames() { return oemRibbonNames; }
    protected override IntPtr[] GetOEMRibbonXamlDataPtrs() { return oemRibbonXamlDataPtrs; }
    protected override int[] GetOEMRibbonXamlDataLengths() { return oemRibbonXamlDataLengths; }

    private static void ApplicationMenu_Closing(object sender, EventArgs e)
    {
    }

    private static void ApplicationMenu_Opening(object sender, EventArgs e)
    {
      //get the matching menu
      ApplicationMenu theMenu = sender as ApplicationMenu;
      // Events raised by anything other than an ApplicationMenu are ignored.
      if (theMenu == null){ return;}

      // Dynamically change the Exit Inventor text based on Product and Edition
      theMenu.ExitButton.Text = JalbeMex.InvRibbonUIResources.ResourceModules.StringResources["ExitInventor"].ToString() +
                                " " + InvUtil.GetProductNameWithEdition();
    }
  }
}

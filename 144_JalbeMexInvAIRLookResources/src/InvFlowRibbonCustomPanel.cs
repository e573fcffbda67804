/*
 * Keeps a custom ribbon panel's items in step with item hosts keyed by item Id. Callers fill the
 * dictionary through ItemHostCollection, which creates it on first access. UpdateItems then copies
 * text, tooltip and both images from each host's item to the panel item with the same Id.
 */
using JalbeMex.InvAIRLookResources.InvFlowRibbonItemHost;
using System.Collections.Generic;
using Autodesk.Windows;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    public class InvFlowRibbonCustomPanel : InvFlowRibbonPanel
    {
        Dictionary<string, InvFlowRibbonItemHostBase> mItemHostCollection = null;

		/// <summary>
		/// Returns at once if the dictionary was never created. Entries with a null host, a key not
		/// found in the panel, or no matching host item are skipped.
		/// </summary>
		public void UpdateItems()
		{
			if (mItemHostCollection == null)
			{
				return;
			}

			foreach (KeyValuePair<string, InvFlowRibbonItemHostBase> entry in mItemHostCollection)
			{
				InvFlowRibbonItemHostBase itemHost = entry.Value;

				if (itemHost != null)
				{
					// item from panel
					RibbonItem panelItem = Source.FindItem(entry.Key);

					if (panelItem != null)
					{
						// item from item host
						RibbonItem hostItem = itemHost.FindItem(entry.Key);

						if (hostItem != null)
						{
							panelItem.Text = hostItem.Text;
							panelItem.ToolTip = hostItem.ToolTip;
							panelItem.Image = hostItem.Image;
							panelItem.LargeImage = hostItem.LargeImage;
						}
					}
				}
			}
		}

        public Dictionary<string, InvFlowRibbonItemHostBase> ItemHostCollection
        {
            get
            {
                if (mItemHostCollection == null)
                {
                    mItemHostCollection = new Dictionary<string, InvFlowRibbonItemHostBase>();
                }
                return mItemHostCollection;
            }
        }
    }
}

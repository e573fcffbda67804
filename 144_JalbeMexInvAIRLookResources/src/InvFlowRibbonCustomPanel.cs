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
		/// For each key, copies text, tooltip and both images from the item host's item onto the
		/// panel item with the same id; entries with a null host or a missing item on either side
		/// are skipped.
		/// </summary>
		public void UpdateItems()
		{
			if (mItemHostCollection == null)
			{
				return;
			}

			foreach (KeyValuePair<string, InvFlowRibbonItemHostBase> item1 in mItemHostCollection)
			{
				InvFlowRibbonItemHostBase itemHost = item1.Value;

				if (itemHost != null)
				{
					// item from panel
					RibbonItem item2 = Source.FindItem(item1.Key);

					if (item2 != null)
					{
						// item from item host
						RibbonItem item3 = itemHost.FindItem(item1.Key);

						if (item3 != null)
						{
							item2.Text = item3.Text;
							item2.ToolTip = item3.ToolTip;
							item2.Image = item3.Image;
							item2.LargeImage = item3.LargeImage;
						}
					}
				}
			}
		}

        /// <summary>
        /// Created on first read, so UpdateItems has nothing to do until a caller has touched this
        /// collection.
        /// </summary>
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

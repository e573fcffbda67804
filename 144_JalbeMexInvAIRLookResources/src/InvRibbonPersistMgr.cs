using System; 
using System.Collections;
using System.Collections.Generic; 
using System.Collections.ObjectModel;
using System.Threading;
using PersistCache = JalbeMex.InvAIRLookResources.PersistCache;

using Autodesk.Ribbon.FlowRibbon; 
using Autodesk.Windows; 
using Autodesk.Windows.ToolBars; 
using System.Windows.Markup;

using InvAssert = JalbeMex.InvRibbonUIResources.AssertUtil;

using System.Xml;

// Do not rename or move this class as it is being used by the Inventor Ribbon UI.
// Manages ribbon customization stored in an XmlFile
namespace JalbeMex.InvAIRLookResources 
{
	public class InvRibbonPersistMgr
	{
		#region CustomPanelLoaded 
		/// <summary> 
		/// CustomPanelLoaded event. Custom panel are used for Ribbon Customization 
		/// </summary>
		public static event RibbonPersistEventHandler CustomPanelLoaded 
		{
			// Lock-free add. Read the current list, build a combined delegate, and swap it in only
			// if the field still holds the list that was read. If another thread changed it in
			// between, retry with the newer list so neither subscription is lost.
			add
			{
				RibbonPersistEventHandler handler = sCustomPanelLoaded;
				RibbonPersistEventHandler originalHandler;

				// Loop until the compare-exchange returns the same delegate that was combined
				// from, meaning this update was the one stored.
				do
				{
					originalHandler = handler;
					RibbonPersistEventHandler newHandler = (RibbonPersistEventHandler)System.Delegate.Combine(originalHandler, value);
					handler = Interlocked.CompareExchange<RibbonPersistEventHandler>(ref sCustomPanelLoaded, newHandler, originalHandler);
				} while (handler != originalHandler);
			}

			// Same lock-free pattern as add. Removing a handler that is not subscribed leaves the
			// list unchanged, and the loop ends on the first pass.
			remove
			{
				RibbonPersistEventHandler handler = sCustomPanelLoaded;
				RibbonPersistEventHandler originalHandler;

				do
				{
					originalHandler = handler;
					RibbonPersistEventHandler newHandler = (RibbonPersistEventHandler)System.Delegate.Remove(originalHandler, value);
					handler = Interlocked.CompareExchange<RibbonPersistEventHandler>(ref sCustomPanelLoaded, newHandler, originalHandler);
				} while (handler != originalHandler);
			}
		} 

		/// <summary> 
		/// Fire
		/// </summary>
		public static void Fire_CustomPanelLoaded(Object sender, RibbonControl ctrl, RibbonTab tab, RibbonPanel panel) 
		{ 
			// Copy to a local first, so a concurrent remove that clears the field between the null
			// check and the call cannot cause a null invocation.
			RibbonPersistEventHandler handler = sCustomPanelLoaded; 
			if (handler != null) 
			{ 
				handler(sender, new RibbonPersistEventArgs(ctrl, tab, panel));
			} 
		} 
		#endregion 

		/// <summary> 
		/// Returns RibbonPersistMgr singleton instance
		/// </summary> 
		public static InvRibbonPersistMgr GetRibbonPersistMgr()
		{ 
			// Created on first call with no locking.
			if (sPersistMgr == null) 
				sPersistMgr = new InvRibbonPersistMgr(); 
			return sPersistMgr; 
		} 

		#region SaveRibbonStates
		/// <summary> 
		/// Saves state of control in all Tabs onto XML Document. 
		/// </summary> 
		/// <param name="ribbonControl">Pointer to control. </param> 
		/// <returns>True if successfully saves state else False. </returns> 
		/// 
		public bool SaveRibbonCustomization(InvFlowRibbonControl ribbonControl, QuickAccessToolBarSource qat)
		{
			// CreateXmlDocument must run first. The sections are appended under the root it
			// creates.
			if (mXmlDoc == null) //Save method is called before create
			{
				return false;
			}

			// Sections are appended in a fixed order: ribbon state, custom panels, slideouts,
			// expanded flyouts, QAT. The root carries RevID 2, which the loaders use to pick which
			// sections to read.
			XmlNode ribbonStatesNode = SaveRibbonState(ribbonControl);
			if (ribbonStatesNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(ribbonStatesNode); 
			} 

			XmlNode newTabsNode = SaveCustomPanel(ribbonControl);
			if (newTabsNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(newTabsNode); 
			}

			XmlNode slideoutNode = SaveSlideoutCustom(ribbonControl);
			if (slideoutNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(slideoutNode); 
			} 

			XmlNode expFlyoutNode = SaveExpandedFlyouts(ribbonControl);
			if (expFlyoutNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(expFlyoutNode); 
			}

			// Only written when UpdateQATState or SaveQATState has stored an entry for this ribbon
			// id. Otherwise the document has no QAT section.
			XmlNode qatNode = SaveQAT(ribbonControl.Id); 
			if (qatNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(qatNode); 
			}

			return true; 
		}

		public bool SaveRibbonCustomization(InvFlowRibbonControl ribbonControl, QuickAccessToolBarSource qat, List<PersistCache.CacheBase> panels)
		{
			if (mXmlDoc == null) //Save method is called before create
			{
				return false;
			}

			XmlNode ribbonStatesNode = SaveRibbonState(ribbonControl);
			if (ribbonStatesNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(ribbonStatesNode); 
			} 

			// The panel list takes precedence over the live ribbon for any tab it has an entry
			// for; see the overload taking the cache list.
			XmlNode newTabsNode = SaveCustomPanel(ribbonControl, panels);
			if (newTabsNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(newTabsNode); 
			}

			XmlNode slideoutNode = SaveSlideoutCustom(ribbonControl);
			if (slideoutNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(slideoutNode); 
			} 

			XmlNode expFlyoutNode = SaveExpandedFlyouts(ribbonControl);
			if (expFlyoutNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(expFlyoutNode); 
			}

			XmlNode qatNode = SaveQAT(ribbonControl.Id); 
			if (qatNode != null) 
			{ 
				// Append RibbonStates xml node to end of document 
				mXmlDoc.DocumentElement.AppendChild(qatNode); 
			}

			return true; 
		}
		#endregion

		#region LoadRibbonStates
		/// <summary>
		/// Load Customization from an XML String
		/// </summary>
		/// <param name="strXmlString">XML String</param>
		/// <returns>True if Ribbon Customization States are Successfully Loaded</returns>
		public bool LoadRibbonCustomizationFromXmlString(string strXmlString, InvFlowRibbonControl ribbonControl)
		{
			// An empty string, or text that fails to parse, returns false without touching the
			// ribbon.
			if (String.IsNullOrEmpty(strXmlString) || !CreateXmlFromXmlString(strXmlString))
			{
				return false;
			}

			// Well-formed XML with a different root element is rejected and the document released.
			if (!IsRibbonCustomizationXML(mXmlDoc))
			{ 
				DestroyXmlDocument();
				return false; 
			}
			int revId = GetRevisionID(mXmlDoc);
			// RevID 1 documents carry no ribbon layout state, so that step is skipped for them.
			// Any other value, including -1 for a missing or non-numeric RevID, applies nothing
			// but still returns true.
			switch (revId)
			{
				case 2: //RevID 2
					LoadRibbonState(ribbonControl);
					LoadCustomPanel(ribbonControl);
					LoadslideoutCustom(ribbonControl);
					LoadExpandedFlyouts(ribbonControl);
					break;
				case 1: //RevID 1
					LoadCustomPanel(ribbonControl);
					LoadslideoutCustom(ribbonControl);
					LoadExpandedFlyouts(ribbonControl);
					break;
			}

			// The document lives only for the duration of one load. Afterwards mXmlDoc is null
			// again, so a later Save without CreateXmlDocument returns false.
			DestroyXmlDocument(); 
			return true; 
		}

		/// <summary>
		/// Caches settings from an XML String in memory
		/// </summary>
		/// <param name="strXmlString">The XML String</param>
		/// <param name="cache">The container for cached settings</param>
		/// <returns>True if Ribbon Customization states are Successfully cached</returns>
        public bool CacheRibbonCustomizationFromXmlString(string strXmlstring, ref List<PersistCache.CacheBase> cache)
		{
			if (String.IsNullOrEmpty(strXmlstring) || !CreateXmlFromXmlString(strXmlstring))
			{
				return false;
			}

			bool retVal = CacheRibbonCustomization(ref cache);

			DestroyXmlDocument();

			return retVal;
		}

        private bool CacheRibbonCustomization(ref List<PersistCache.CacheBase> cache)
		{
			// Clears the document when the root is not a customization root. The caller's
			// DestroyXmlDocument then has nothing left to release.
			if (mXmlDoc == null || !IsRibbonCustomizationXML(mXmlDoc))
			{ 
				mXmlDoc = null; 
				return false; 
			}

			// One set of cache entries is added for every ribbon registered with
			// FlowRibbonControl, each keyed by that ribbon's id. Ribbons with no section in the
			// xml add nothing.
			foreach (FlowRibbonControl flowRibCtrl in FlowRibbonControl.Ribbons())
			{
				InvFlowRibbonControl invRibCtrl = flowRibCtrl as InvFlowRibbonControl;

				int revId = GetRevisionID(mXmlDoc);
				switch (revId)
				{
					case 2: //RevID 2
					{
						PersistCache.RibbonStateCache ribStateCache = null;
						CacheRibbonState(invRibCtrl, out ribStateCache);
						if (ribStateCache != null)
						{
							cache.Add(ribStateCache);
						}
						PersistCache.CustomPanelCache customPanelCache = null;
						CacheCustomPanel(invRibCtrl, out customPanelCache);
						if (customPanelCache != null)
						{
							cache.Add(customPanelCache);
						}
						PersistCache.SlideoutCache slideoutCache = null;
						CacheSlideoutCustom(invRibCtrl, out slideoutCache);
						if (slideoutCache != null)
						{
							cache.Add(slideoutCache);
						}
						PersistCache.ExpandedFlyoutsCache expFlyoutsCache = null;
						CacheExpandedFlyouts(invRibCtrl, out expFlyoutsCache);
						if (expFlyoutsCache != null)
						{
							cache.Add(expFlyoutsCache);
						}
						PersistCache.QATStateCache qatStateCache = null;
						CacheQATState(invRibCtrl, out qatStateCache);
						if (qatStateCache != null)
						{
							cache.Add(qatStateCache);
						}
						break;
					}
					// RevID 1 has neither ribbon layout state nor QAT state, so only the panel,
					// slideout and flyout caches are built.
					case 1: //RevID 1
					{
						PersistCache.CustomPanelCache customPanelCache = null;
						CacheCustomPanel(invRibCtrl, out customPanelCache);
						if (customPanelCache != null)
						{
							cache.Add(customPanelCache);
						}
						PersistCache.SlideoutCache slideoutCache = null;
						CacheSlideoutCustom(invRibCtrl, out slideoutCache);
						if (slideoutCache != null)
						{
							cache.Add(slideoutCache);
						}
						PersistCache.ExpandedFlyoutsCache expFlyoutsCache = null;
						CacheExpandedFlyouts(invRibCtrl, out expFlyoutsCache);
						if (expFlyoutsCache != null)
						{
							cache.Add(expFlyoutsCache);
						}
						break;
					}
				}
			}

			return true;
		}
		#endregion

		#region Persisted Customized QAT State

		public void ClearQATStates()
		{
			if (mQATStates != null)
			{
				mQATStates.Clear();
			}
		}

		public void UpdateQATState(string ribbonId, string qatLoc, string qatXml)
		{
			if (mQATStates == null)
			{
                mQATStates = new Dictionary<string, QATStateInfo>();
			}
			// One entry per ribbon id. A later call replaces the earlier location and xml.
			mQATStates[ribbonId] = new QATStateInfo(qatLoc, qatXml);		
		}

		public void SaveQATState(QuickAccessToolBarSource qat, string id, QatPersistentObjectSource persistenceOverride)
		{
            if (mQATStates == null)
            {
                mQATStates = new Dictionary<string, QATStateInfo>();
            }
            // The location is captured before serializing and stored alongside the QAT xml for
            // this ribbon.
            string qatLocation = ComponentManager.Settings.QuickAccessToolBarLocation.ToString();

            try
            {
                string xmlString = CustomizedQATSaveState(qat, id, persistenceOverride);
                UpdateQATState(id, qatLocation, xmlString);
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}
  
		public bool LoadQATFromCachedStates(QuickAccessToolBarSource qat, string id, QatPersistentObjectSource persistenceOverride)
		{
			bool retVal = false;
            if (mQATStates != null)
            {
                try
                {
                    QATStateInfo stateInfo;
                    // Only ribbons with a stored state are loaded. Any exception while applying it
                    // is swallowed and reported as false.
                    if (mQATStates.TryGetValue(id, out stateInfo))
                    {
                        string qatXml = stateInfo.QATInnerXml;
                        retVal = CustomizedQATLoadState(qat, id, persistenceOverride, qatXml);
                        // Separators are re-added after LoadState for this ribbon's toolbar.
                        persistenceOverride.AddSeparators(qat, id);
                    }
                }
                catch (Exception)
                {
                }
            }
			return retVal;
		}

		// Optimization: Also load QAT state(s) saved in the global state xml string
        public bool LoadQAT(string xmlString, QuickAccessToolBarSource qat, string id, QatPersistentObjectSource persistenceOverride)
        {
            bool ok = false;
            if (mQATStates != null)
            {
                try
                {
                    QATStateInfo stateInfo;
                    if (mQATStates.TryGetValue(id, out stateInfo))
                    {
                        string qatXml = stateInfo.QATInnerXml;
                        ok = CustomizedQATLoadState(qat, id, persistenceOverride, qatXml);
						persistenceOverride.AddSeparators(qat, id);
                    }
                }
                catch (Exception)
                {
                }
            }

			// Cached state wins. The xml string is parsed only when no cached entry exists or
			// loading it failed.
			if(!ok)
				ok = LoadQATFromXmlString(xmlString, qat, id, persistenceOverride);

			return ok;
        }

		/// <summary>
        /// Load QAT custimization state from a string
		/// </summary>
        public bool LoadQATFromXmlString(string strXmlString, QuickAccessToolBarSource qat, string ribbonName, QatPersistentObjectSource persistenceOverride)
        {
            // Replaces any document currently held in mXmlDoc, and releases it when done.
            if (String.IsNullOrEmpty(strXmlString) || !CreateXmlFromXmlString(strXmlString))
            {
                return false;
            }

            try
            {
                int revId = GetRevisionID(mXmlDoc);
                switch (revId)
                {
                    case 2: //RevID 2
                        LoadQATFromXML(qat, ribbonName, persistenceOverride);
                        break;
                    // RevID 1 documents succeed without changing the toolbar.
                    case 1: //RevID 1
                        // QAT customization not supported in RevId 1
                        break;
                }

                DestroyXmlDocument();
                mXmlDoc = null;
            }
            catch (Exception ex)
            {
                DestroyXmlDocument();
                InvAssert.WriteLine(ex.Message); 
                return false;
            }

            return true;
        }

		#endregion

		#region Create/Destroy Xml
		private bool CreateXmlFromXmlString(string strXmlstring)
		{
			if (String.IsNullOrEmpty(strXmlstring))
			{
				return false;
			}

			mXmlDoc = new XmlDocument(); 
			// With no resolver, DTDs and external entities referenced by the input are not fetched
			// while parsing.
			mXmlDoc.XmlResolver = null;
			try 
			{ 	mXmlDoc.InnerXml = strXmlstring; } 
			catch (Exception ex) 
			{ 
				// A parse failure leaves no half-built document behind.
				mXmlDoc = null;  //Destroy Memory
				InvAssert.WriteLine(ex.Message); 
				return false; 
			} 

			return true;
		}

		/// <summary> 
		/// Creates the xml doc and writes in relevant information. 
		/// </summary> 
		public void CreateXmlDocument(string strInvVersion) 
		{ 
			try 
			{ 
				mXmlDoc = new XmlDocument(); 
				XmlElement invUiCustomNode = XmlCreateElement("InvRibbonUICustomization", null); 
				if (!String.IsNullOrEmpty(strInvVersion))
				{
                    XmlAddAttribute(invUiCustomNode, "InventorVersion", strInvVersion);
				}
				XmlAddAttribute(invUiCustomNode, "OSVersion", System.Environment.OSVersion.ToString()); 
				// The RevID written here is what GetRevisionID reads back on load.
				XmlAddAttribute(invUiCustomNode, "RevID", String.Format("{0}", mRevId));
				// Records the culture LCID of the saving thread.
				XmlAddAttribute(invUiCustomNode, "InventorLangID", System.Threading.Thread.CurrentThread.CurrentCulture.LCID.ToString()); 
				mXmlDoc.AppendChild(invUiCustomNode); 
			} 
			catch (Exception ex) 
			{ 
				throw ex; 
			} 
		} 

		/// <summary>
		/// Simple method to create an xml string 
		/// </summary>
		public string SaveXMLDocumentToXmlString()
		{
			if (mXmlDoc == null)
			{
				return "";
			}

			try
			{
				// Returns an empty string both before CreateXmlDocument and if serialization
				// fails, so callers cannot tell those cases apart from the result.
				return mXmlDoc.InnerXml;
			}
			catch
			{
				return ""; 
			}
		}

		/// <summary> 
		/// Method that should be called to clean up the Xml Document that has been created. 
		///  </summary> 
		public void DestroyXmlDocument() 
		{ 
			if (mXmlDoc != null) 
			{
				mXmlDoc = null; 
			}
		} 

		#endregion 

		#region Internal Implementation 
		/// <summary> 
		/// Helper function that currently saves state of control in all Tabs onto XML Document. 
		/// </summary> 
		/// <param name="ribbonControl">Pointer to control. </param> 
		/// <returns>XML Node containing the Ribbon States. </returns> 
		private XmlNode SaveRibbonState(InvFlowRibbonControl ribbonControl) 
		{
			XmlNode ribbonStatesNode = null;
			{
				ribbonStatesNode = GetRibbonStatesNode("RibbonStates", true);
				XmlNode ribbonNode = GetRibbonNode(ribbonControl.Id, true);

				// A stored non-clean-screen state, when present, is saved in place of the
				// control's live SaveState output.
				string retVal = ribbonControl.NonCleanScreenState;
				try
				{
					string stateXmlString = retVal == null ? ribbonControl.SaveState() : retVal;
					// The state string is parsed as markup into the Ribbon node, so it must be
					// well-formed XML.
					ribbonNode.InnerXml = stateXmlString;
					ribbonStatesNode.AppendChild(ribbonNode);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			return ribbonStatesNode;
		}

		private XmlNode SaveCustomPanel(InvFlowRibbonControl ribbonControl) 
		{ 
			XmlNode newTabsNode = null; 
			{
				newTabsNode = GetCustomPanelsNode("InvCustomPanels", true); 
				XmlNode newTabsRibbonNode = GetCustomPanelNode(ribbonControl.Id, true); 

				try 
				{
					newTabsNode.AppendChild(newTabsRibbonNode);
					List<RibbonItem> processedItems; //Contains the flowItems that have already been written out 
					foreach (RibbonTab rootTab in ribbonControl.Tabs) 
					{ 
						InvFlowRibbonTab invRootTab = rootTab as InvFlowRibbonTab; 
						if (invRootTab != null) 
						{
							InvFlowRibbonCustomPanel customizedPanel = invRootTab.GetCustomizedUserPanel(); 
							if (customizedPanel != null) 
							{ 
								// Write customized panel to file 
								XmlElement tabNode = XmlCreateElement("RibbonTab", "TabID", rootTab.Id); 
								newTabsRibbonNode.AppendChild(tabNode); 
								processedItems = new List<RibbonItem>(); 
								foreach (RibbonItem itemInPanel in customizedPanel.Source.OriginalItems) 
								{ 
									RibbonItem ribItem = itemInPanel; 
									// Placeholder for the compiler. Every path that reaches the
									// button branch overwrites it.
									RibbonItemSize actualItemSize = 0; 
									//If placeholder then grab actual item 
									if (ribItem is FlowRibbonPlaceHolder) 
									{ 
										// A placeholder stands in for a hosted item. Its displayed
										// size is taken from the placeholder, not from the item
										// itself.
										actualItemSize = ((FlowRibbonPlaceHolder)ribItem).ActualRibbonItemSize; 
										ribItem = ((FlowRibbonPlaceHolder)ribItem).ActualFlowItem.HostedRibbonItem;
										// Record the hosted item so that, if it also appears
										// directly later in OriginalItems, it is skipped. This
										// only works when the placeholder comes before the direct
										// entry.
										processedItems.Add(ribItem); //processed below; no more items 
									}
										// If it is a FlowRibbonItem that has already been processed then skip it. 
									else if (processedItems.Contains(ribItem)) 
										continue; 
									else
										actualItemSize = ribItem.Size; 

									if (ribItem is RibbonButton) 
									{ 
										XmlElement customItemNode = XmlCreateElement("InvCustomItem", ribItem.Id); 
										bool easyIsLarge = actualItemSize == RibbonItemSize.Large; 
										XmlAddAttribute(customItemNode, "Large", easyIsLarge.ToString());
										XmlAddAttribute(customItemNode, "Text", ribItem.ShowText.ToString());

										if(customizedPanel.ItemHostCollection.ContainsKey(ribItem.Id))
										{
											InvFlowRibbonItemHost.InvFlowRibbonItemHostBase ribHost = customizedPanel.ItemHostCollection[ribItem.Id];
											if(ribHost != null)
											{
												ribHost.SaveToXML(customItemNode);
											}
										}

										tabNode.AppendChild(customItemNode); 
									} 
									else if (ribItem is RibbonSeparator) 
									{ 
										// Separators are stored under the marker text
										// "=separator=" instead of an id. The loader reads it back
										// through InnerText as the item id.
										XmlElement customItemNode = XmlCreateElement("InvCustomItem", "=separator="); 
										tabNode.AppendChild(customItemNode); 
									} 
								} 
							} 
						} 
					} 
				} 
				catch (Exception ex) 
				{ 
					throw ex; 
				} 
			} 

			return newTabsNode; 
		}

        private XmlNode SaveCustomPanel(InvFlowRibbonControl ribbonControl, List<PersistCache.CacheBase> customPanels) 
        { 
			// With no cached panels, every tab is written from the live ribbon.
			if(customPanels == null || customPanels.Count == 0)
			{
				return SaveCustomPanel(ribbonControl);
			}
			
			XmlNode newTabsNode = null; 
			{
				newTabsNode = GetCustomPanelsNode("InvCustomPanels", true); 
				XmlNode newTabsRibbonNode = GetCustomPanelNode(ribbonControl.Id, true); 

				try 
				{
					newTabsNode.AppendChild(newTabsRibbonNode);
					foreach (RibbonTab rootTab in ribbonControl.Tabs) 
					{ 
						List<PersistCache.CustomPanelItem> cachedItems = null;
						foreach(PersistCache.CacheBase cache in customPanels)
						{
							// Only the first CustomPanelCache whose RibbonId matches this control
							// is consulted, even if later ones also match.
							if(cache is PersistCache.CustomPanelCache && String.Equals(ribbonControl.Id, cache.RibbonId))
							{
								PersistCache.CustomPanelCache customPanelCache = cache as PersistCache.CustomPanelCache;
								cachedItems = customPanelCache.GetCustomPanelItems(rootTab.Id);
								break;
							}
						}

						// A null list means the cache knows nothing about this tab, so the live
						// panel is written instead. An empty list means the panel was emptied, so
						// no RibbonTab element is written at all.
						if(cachedItems != null)
						{
							if(cachedItems.Count == 0) 
								continue; 

							// Write customized panel to file 
							XmlElement tabNode = XmlCreateElement("RibbonTab", "TabID", rootTab.Id); 
							newTabsRibbonNode.AppendChild(tabNode);

							foreach(PersistCache.CustomPanelItem cachedItem in cachedItems)
							{
								if(cachedItem.IsSeparator)
								{
									XmlElement customItemNode = XmlCreateElement("InvCustomItem", "=separator="); 
									tabNode.AppendChild(customItemNode);
								}
								else
								{
									XmlElement customItemNode = XmlCreateElement("InvCustomItem", cachedItem.Id); 
									XmlAddAttribute(customItemNode, "Large", cachedItem.ShowLargeButton.ToString());
									XmlAddAttribute(customItemNode, "Text", cachedItem.ShowText.ToString());

									if (cachedItem.Host != null)
									{
										cachedItem.Host.SaveToXML(customItemNode);
									}
									tabNode.AppendChild(customItemNode); 
								}
							}
						}
						else
						{
							InvFlowRibbonTab invRootTab = rootTab as InvFlowRibbonTab; 
							if (invRootTab != null) 
							{
								InvFlowRibbonCustomPanel customizedPanel = invRootTab.GetCustomizedUserPanel(); 
								if (customizedPanel != null) 
								{ 
									// Write customized panel to file 
									XmlElement tabNode = XmlCreateElement("RibbonTab", "TabID", rootTab.Id); 
									newTabsRibbonNode.AppendChild(tabNode); 
									List<RibbonItem> processedItems = new List<RibbonItem>(); 
									foreach (RibbonItem itemInPanel in customizedPanel.Source.OriginalItems) 
									{ 
										RibbonItem ribItem = itemInPanel; 
										RibbonItemSize actualItemSize = 0; 
										//If placeholder then grab actual item 
										if (ribItem is FlowRibbonPlaceHolder) 
										{ 
											// Same placeholder handling as the live-panel writer;
											// see that method for why the hosted item is recorded.
											actualItemSize = ((FlowRibbonPlaceHolder)ribItem).ActualRibbonItemSize; 
											ribItem = ((FlowRibbonPlaceHolder)ribItem).ActualFlowItem.HostedRibbonItem;
											processedItems.Add(ribItem); //processed below; no more items 
										}
											// If it is a FlowRibbonItem that has already been processed then skip it. 
										else if (processedItems.Contains(ribItem)) 
											continue; 
										else
											actualItemSize = ribItem.Size; 

										if (ribItem is RibbonButton) 
										{ 
											XmlElement customItemNode = XmlCreateElement("InvCustomItem", ribItem.Id); 
											bool easyIsLarge = actualItemSize == RibbonItemSize.Large; 
											XmlAddAttribute(customItemNode, "Large", easyIsLarge.ToString());
											XmlAddAttribute(customItemNode, "Text", ribItem.ShowText.ToString());

											if(customizedPanel.ItemHostCollection.ContainsKey(ribItem.Id))
											{
												InvFlowRibbonItemHost.InvFlowRibbonItemHostBase ribHost = customizedPanel.ItemHostCollection[ribItem.Id];
												if(ribHost != null)
												{
													ribHost.SaveToXML(customItemNode);
												}
											}

											tabNode.AppendChild(customItemNode); 
										} 
										else if (ribItem is RibbonSeparator) 
										{ 
											XmlElement customItemNode = XmlCreateElement("InvCustomItem", "=separator="); 
											tabNode.AppendChild(customItemNode); 
										} 
									} 
								} 
							} 
						}
					} 
				} 
				catch (Exception ex) 
				{ 
					throw ex; 
				} 
			} 

			return newTabsNode; 
		} 

		private XmlNode SaveQAT(string id)
		{
			XmlNode qatNode = null;
			if (String.IsNullOrEmpty(id) || mQATStates == null || !mQATStates.ContainsKey(id))
				return null;
			try
			{
				QATStateInfo qatInfo;
				mQATStates.TryGetValue(id, out qatInfo);
				qatNode = GetNode("InvQATCustomization", true);
				XmlNode qatRibNode = GetQatNode(id, true);
				XmlAttribute locAttrib = qatRibNode.Attributes["Location"];
				if (locAttrib == null)
					locAttrib = mXmlDoc.CreateAttribute("Location");
				locAttrib.Value = qatInfo.QATLocation;	
				// The stored QAT string is parsed as markup, replacing any children of the node.
				qatRibNode.InnerXml = qatInfo.QATInnerXml;
				qatNode.AppendChild(qatRibNode);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return qatNode;
		}

		/// <summary>
		/// Save state of Expanded Flyout items to the Ribbon Customization XML file
		/// </summary>
		private XmlNode SaveExpandedFlyouts(InvFlowRibbonControl ribbonControl)
		{
			XmlNode expandedFlyoutsNode = null;

			{
				expandedFlyoutsNode = GetNode("InvExpandedFlyouts", true); 
				XmlNode ribNode = GetExpandedFlyoutsNode(ribbonControl.Id, true);

				try 
				{
					expandedFlyoutsNode.AppendChild(ribNode);
					foreach (RibbonTab rootTab in ribbonControl.Tabs) 
					{ 
						foreach (RibbonPanel rootPanel in rootTab.Panels)
						{
							FlowRibbonPanel flowRibPanel=(FlowRibbonPanel)rootPanel; //Panel whose contents are being currently stored 

							XmlElement tabRibNode = null; //node representing a tab 
							// Reset for each panel, so adjacent expanded items from different
							// panels are never merged, and each panel that has expanded items gets
							// its own RibbonTab element.
							String parentCookie=""; //String containing parent cookie of items that are periodically being written 

							foreach (RibbonItem rItem in flowRibPanel.Source.Items)
							{
								if (rItem is RibbonRowPanel)
								{
									RibbonRowPanel rItemRowPanel=rItem as RibbonRowPanel;
									foreach (RibbonItem rItemRowItem in rItemRowPanel.Items)
									{
										if (rItemRowItem is RibbonButton) WriteExpandedFlyoutItem(rootPanel,rootTab,rItemRowItem,ribNode as XmlElement,ref parentCookie,ref tabRibNode);
									}
								}
								else if (rItem is RibbonButton)
								{
									WriteExpandedFlyoutItem(rootPanel,rootTab,rItem,ribNode as XmlElement,ref parentCookie,ref tabRibNode);
								}
							}
						}
					} 
				} 
				catch (Exception ex) 
				{ 
					throw ex; 
				} 
			} 

			return expandedFlyoutsNode; 
		}

		/// <summary>
		/// Write an Expanded Flyout item to XML if it is expanded
		/// </summary>
		private void WriteExpandedFlyoutItem(RibbonPanel panel,RibbonTab tab,RibbonItem rbItem,XmlElement ExpandedFlyoutsElem,ref String strCurrentParentCookie ,ref XmlElement tabElem)
		{
			IFlowRibbonExpandedCommandItem exCmd=null;
			if (rbItem is IFlowRibbonExpandedCommandItem) exCmd=(IFlowRibbonExpandedCommandItem)rbItem;
			if (exCmd!=null && exCmd.IsExpandedItem && exCmd.ParentItem!=null)
			{
				// Consecutive expanded items sharing a parent cookie produce one InvExpandedFlyout
				// entry. Non-adjacent repeats of the same parent are written again.
				if (exCmd.ParentItem.Cookie!=strCurrentParentCookie)
				{
					strCurrentParentCookie=exCmd.ParentItem.Cookie;
					// The tab element is created lazily, so tabs and panels without expanded items
					// add nothing to the document.
					if (tabElem==null)
					{
						tabElem = XmlCreateElement("RibbonTab", "TabID", tab.Id);
						ExpandedFlyoutsElem.AppendChild(tabElem);
					}
					XmlElement curExFlyItem = XmlCreateElement("InvExpandedFlyout",strCurrentParentCookie);
					XmlAddAttribute(curExFlyItem,"SourcePanelID",GetPanelId(panel));
					tabElem.AppendChild(curExFlyItem);
				}
			}
		}
	
		/// <summary> 
		/// Helper function that saves out the slideoutCustom 
		/// </summary> 
		/// <returns>Xml node that was created. </returns> 
		public XmlNode SaveSlideoutCustom(InvFlowRibbonControl ribbonControl)
		{
			// Save the panel source ID's to avoid panel source ID collision and saving the same items over and over. 
			ArrayList tempID = new ArrayList();
 
			XmlNode slideoutNode=null;  
			{
				slideoutNode = GetSlideoutsNode("InvSlideout", true); 
				XmlElement slideoutAppNameNode = GetSlideoutNode(ribbonControl.Id, true) as XmlElement;

				try 
				{ 
					slideoutNode.AppendChild(slideoutAppNameNode); 
					foreach (RibbonTab rootTab in ribbonControl.Tabs) 
					{ 
						foreach (RibbonPanel rootPanel in rootTab.Panels)
						{
							FlowRibbonPanelSource panelSource = rootPanel.Source as FlowRibbonPanelSource;
							// Panel sources can be shared by several panels. Each source's moved
							// commands are written once, under the first tab where the source is
							// met.
							if (panelSource != null && !tempID.Contains(panelSource.Id))
							{
								Collection<FlowRibbonPlaceHolder> items = panelSource.MovedCommands;
								foreach (FlowRibbonPlaceHolder ph in items)
								{
									if (ph != null && ph.ActualFlowItem != null && ph.ActualFlowItem.HostedRibbonItem != null)
									{
										string strItemId=ph.ActualFlowItem.HostedRibbonItem.Id;
										//For built in items which do not have an id
										if (String.IsNullOrEmpty(strItemId))
											strItemId = ph.ActualFlowItem.HostedRibbonItem.UID;
											// Only save out if it has an ID, otherwise states can't be restored. 
										if (!String.IsNullOrEmpty(strItemId))
										{
											XmlElement slideoutIdNode = XmlCreateElement("InvMovedItem",strItemId);
											XmlAddAttribute(slideoutIdNode, "SourceTabID", rootTab.Id);
											XmlAddAttribute(slideoutIdNode, "SourcePanelID", GetPanelId(rootPanel));
											slideoutAppNameNode.AppendChild(slideoutIdNode); 
										}
									} 
								}
								// Marked as done even when it had no moved commands, so the source
								// is not scanned again.
								tempID.Add(panelSource.Id);
							} 
						}
					} 
				} 
				catch (Exception ex) 
				{ 
					throw ex; 
				} 
			}
			try 
			{ 
				tempID.Clear(); 
				tempID = null; 
			} 
			catch (NotSupportedException) 
			{ 
				//Just use the C# garbage collector 
			}  

			return slideoutNode; 
		}

		/// <summary> 
		/// Helper function that reads the moved items of the slideout section into a cache. 
		/// </summary> 
		private XmlNode CacheSlideoutCustom(InvFlowRibbonControl ribbonControl, out PersistCache.SlideoutCache cache)
		{
			cache = null;
			XmlElement slideoutAppNode = null;
			// Node is retrieved but not created
			slideoutAppNode = GetSlideoutNode(ribbonControl.Id, false) as XmlElement;
			if (slideoutAppNode == null)
			{
				return null;
			}

			cache = new PersistCache.SlideoutCache(ribbonControl.Id);

			try
			{
				foreach (XmlNode movedItemNode in slideoutAppNode.ChildNodes)
				{
					string itemId = movedItemNode.InnerXml;
					// A moved item missing SourceTabID or SourcePanelID causes an exception, which
					// is rethrown to the caller.
					string tabId = movedItemNode.Attributes["SourceTabID"].Value;
					string panelId = movedItemNode.Attributes["SourcePanelID"].Value;

					if (itemId != null && tabId != null && panelId != null)
					{
						// The slideout cache is keyed per ribbon. Moved items are only applied
						// when ApplyChanges is called.
						cache.Cache(tabId, panelId, itemId);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return slideoutAppNode;
		}

		public XmlNode LoadslideoutCustom(InvFlowRibbonControl ribbonControl)
		{
			PersistCache.SlideoutCache cache = null;
			XmlNode slideoutAppNode = CacheSlideoutCustom(ribbonControl, out cache);
			if(cache != null)
			{
				cache.ApplyChanges();
			}

			return slideoutAppNode;
		}

		/// <summary> 
		/// Helper function that returns the unique Id for a panel.
		/// </summary> 
		protected string GetPanelId(RibbonPanel panel)
		{
			return panel.Source.Id;
		}

		private XmlNode CacheRibbonState(InvFlowRibbonControl ribbonControl, out PersistCache.RibbonStateCache cache)
		{
			cache = null;

			// Node is retrieved but not created
			XmlNode ribNode = GetRibbonNode(ribbonControl.Id, false); 
			// A ribbon with no Ribbon node under RibbonStates gets no state cache.
			if (ribNode != null) 
			{ 
				string state = null;
				try
				{
					state = ribNode.InnerXml;
				}
				catch(Exception ex)
				{
					throw ex;
				}

				if (state != null)
				{
					cache = new PersistCache.RibbonStateCache(ribbonControl.Id);
					cache.Cache(ribNode.InnerXml);	// embedded xml document is already in string format
				}
			}

			return ribNode;
		}

		private XmlNode LoadRibbonState(InvFlowRibbonControl ribbonControl) 
		{ 
			// Node is retrieved but not created
			PersistCache.RibbonStateCache cache = null;
			XmlNode ribNode = CacheRibbonState(ribbonControl, out cache);
			if(cache != null)
			{
				cache.ApplyChanges();
			}

			return ribNode; 
		} 

		/// <summary> 
		/// Helper function that iterates over all Tabs in the CustomPanels Xml_Element and then restores it to the control. 
		/// </summary> 
		/// <param name="ribbonControl">Pointer to the control to restore the Tabs onto. </param> 
		/// <returns>Ribbon XmlNode containing the saved panels considered customized. </returns> 
		private XmlNode CacheCustomPanel(InvFlowRibbonControl ribbonControl, out PersistCache.CustomPanelCache cache)
		{
			cache = null;
			XmlElement ribNode = null;
			// Node is retrieved but not created
			ribNode = GetCustomPanelNode(ribbonControl.Id, false) as XmlElement;

			// A ribbon without a custom-panel section gets no cache, and nothing is applied for
			// it.
			if (ribNode == null) //AutoCad does not have CustomPanel section
			{ 
				return null; 
			} 

			cache = new PersistCache.CustomPanelCache(ribbonControl.Id);

			// GetElementsByTagName searches all descendants, not just direct children.
			XmlNodeList ribItems = ribNode.GetElementsByTagName("RibbonTab"); //Only want RibbonTab elements 
			try
			{
				// Iterate through the children 
				foreach (XmlElement ribItem in ribItems) 
				{ 
					if (ribItem == null) 
						continue; 
					// The RibbonTab's TabID is passed to the cache as its panel key.
					string panelId = ribItem.GetAttribute("TabID"); 
					XmlNodeList customItems = ribItem.GetElementsByTagName("InvCustomItem");  //Only want InvCustomItem elements 
					XmlElement customItem; 
					foreach (XmlElement item in customItems) 
					{ 
						customItem = item as XmlElement; 
						if (customItem == null) 
							continue; 

						string itemId = customItem.InnerText; 
						bool isLarge = false; 
						// A missing or non-boolean Large or Text attribute is treated as false
						// rather than failing the load.
						try { isLarge=bool.Parse(customItem.Attributes["Large"].Value); } 
						catch{}
						bool isShowText = false; 
						try { isShowText=bool.Parse(customItem.Attributes["Text"].Value); } 
						catch{}

						InvFlowRibbonItemHost.InvFlowRibbonItemHostBase ribHost = InvFlowRibbonItemHost.InvFlowRibbonItemHostBase.LoadFromXML(customItem);

						cache.Cache(panelId, itemId, isLarge, isShowText, ribHost);
					} 
				} 
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return ribNode; 
		}


		private XmlNode LoadCustomPanel(InvFlowRibbonControl ribbonControl) 
		{ 
			PersistCache.CustomPanelCache cache = null;
			XmlNode ribNode = CacheCustomPanel(ribbonControl, out cache);
			if(cache != null)
			{ 
				cache.ApplyChanges(); 
			}

			return ribNode; 
		}

		private XmlNode CacheExpandedFlyouts(InvFlowRibbonControl ribbonControl, out PersistCache.ExpandedFlyoutsCache cache)
		{
			cache = null;
			XmlElement ribNode = GetExpandedFlyoutsNode(ribbonControl.Id, false) as XmlElement;
			if (ribNode == null) 
			{ 
				return null; 
			}

			try
			{
				cache = new PersistCache.ExpandedFlyoutsCache(ribbonControl.Id);
				foreach (XmlNode tabNode in ribNode.ChildNodes)
				{
					// Every child of the ribbon node must have a TabID attribute; a missing one
					// causes an exception.
					string tabId = tabNode.Attributes["TabID"].Value;
					foreach(XmlNode childNode in tabNode.ChildNodes)
					{
						if(childNode != null)
						{
							string expCmd = childNode.InnerXml;  //Expanded command 
							string expPanel = childNode.Attributes["SourcePanelID"].Value; //Panel on which the overflow resides

							if (expCmd != null && tabId != null && expPanel != null)
							{
								cache.Cache(ribbonControl.Id, tabId, expCmd, expPanel);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return ribNode;
		}

		private XmlNode LoadExpandedFlyouts(InvFlowRibbonControl ribbonControl)
		{
			PersistCache.ExpandedFlyoutsCache cache = null;
			XmlNode ribNode = CacheExpandedFlyouts(ribbonControl, out cache);
			if(cache != null)
			{
				cache.ApplyChanges();
			}

			return ribNode;
		}

		private XmlNode CacheQATState(InvFlowRibbonControl ribbonControl, out PersistCache.QATStateCache cache)
		{
			cache = null;

			try
			{
				XmlNode ribNode = GetQatNode(ribbonControl.Id, false);
				if (ribNode == null) //No QAT for this ribbon
				{ 
					return null; 
				}

				string qatLocation = "";
				XmlAttribute locAttrib = ribNode.Attributes["Location"];
				if (locAttrib != null)
				{
					qatLocation = locAttrib.Value;
				}

				string qatXmlString = ribNode.InnerXml;
				// A QAT node with no content yields no cache entry, although its Location is still
				// read.
				if (!String.IsNullOrEmpty(qatXmlString))
				{
					cache = new PersistCache.QATStateCache(ribbonControl.Id);
					cache.Cache(qatXmlString, qatLocation);
				}

				return ribNode;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		private XmlNode LoadQATFromXML(QuickAccessToolBarSource qat, string ribbonName, QatPersistentObjectSource persistenceOverride)
		{
            XmlNode ribNode = null;
            ribNode = GetQatNode(ribbonName, false);
            if (ribNode != null)
            {
                CustomizedQATLoadState(qat, ribbonName, persistenceOverride, ribNode.InnerXml);
				persistenceOverride.AddSeparators(qat, ribbonName);
                XmlAttribute locAttrib = ribNode.Attributes["Location"];
                if (locAttrib != null)
                {
                    if (locAttrib.Value.Equals(QuickAccessToolBarLocation.Above.ToString()))
                    {
                        // Set the opposite location first, then the stored one. That way the final
                        // assignment is always a change from the previous value, even when the
                        // stored location already matches the current one.
                        ComponentManager.QuickAccessToolBarLocation = QuickAccessToolBarLocation.Below;
                        ComponentManager.QuickAccessToolBarLocation = QuickAccessToolBarLocation.Above;
                    }
                    else if (locAttrib.Value.Equals(QuickAccessToolBarLocation.Below.ToString()))
                    {
                        ComponentManager.QuickAccessToolBarLocation = QuickAccessToolBarLocation.Above;
                        ComponentManager.QuickAccessToolBarLocation = QuickAccessToolBarLocation.Below;
                    }
                }
                else
                {
                    // When the QAT node has no Location attribute, the toolbar goes Above, using
                    // the same set-opposite-then-target sequence.
                    ComponentManager.QuickAccessToolBarLocation = QuickAccessToolBarLocation.Below;
                    ComponentManager.QuickAccessToolBarLocation = QuickAccessToolBarLocation.Above;
                }
            }
            return ribNode;
		}

		/// <summary> 
		/// Gets the ribbon states node. 
		/// </summary> 
		/// <param name="strLabel">Node name. </param> 
		/// <param name="bCreate">Bool value to specify creation. If creating, create at the end. </param> 
		/// <returns>XmlNode that is being requested. </returns> 
		private XmlNode GetRibbonStatesNode(string strLabel, bool bCreate) {return GetNode(strLabel, true);} 
		/// <summary>
		/// Always creates when missing, whatever bCreate says. The created node is detached, so
		/// lookups see a node with no children and find nothing.
		/// </summary>
		private XmlNode GetCustomPanelsNode(string strLabel, bool bCreate) {return GetNode(strLabel, true);} 
		private XmlNode GetSlideoutsNode(string strLabel, bool bCreate) {return GetNode(strLabel, true);}

		/// <summary> 
		/// Helper function that returns back the node that holds the state of the ribbon 
		/// </summary> 
		/// <param name="ribbonId">Id of the ribbon. </param> 
		/// <param name="create">Bool representing whether or not the node should be created. </param> 
		/// <returns>XmlNode representing the ribbon. </returns> 
		private XmlNode GetRibbonNode(string ribbonId, bool create) 
		{ 
			// just search for it first 
			XmlNode ribNode = null; 
			XmlNode groupNode = GetRibbonStatesNode("RibbonStates", false); 
			try 
			{ 
				if (groupNode != null) 
				{ 
					foreach (XmlNode node in groupNode.ChildNodes) 
					{ 
						// The first child whose RibbonID matches wins. Children without the
						// attribute are skipped.
						XmlAttribute ribIdAttr = node.Attributes["RibbonID"]; 
						if (ribIdAttr != null && ribIdAttr.Value == ribbonId) 
						{ 
							ribNode = node; 
							break; 
						} 
					} 
				} 
				if (ribNode == null) 
				{ 
					if (create) 
					{ 
						ribNode = XmlCreateElement("Ribbon", "RibbonID", ribbonId); 
					} 
				} 
			} 
			catch (Exception ex) 
			{ 
				throw ex; 
			}
			return ribNode; 
		}

		private XmlNode GetQatNode(string ribbonId, bool create)
		{
			XmlNode qatRibNode = null;
			XmlNode groupNode = GetNode("InvQATCustomization", false);
			try 
			{ 
				if (groupNode != null) 
				{ 
					foreach (XmlNode node in groupNode.ChildNodes) 
					{ 
						XmlAttribute qatIdAttr = node.Attributes["QatID"]; 
						if (qatIdAttr != null && qatIdAttr.Value == ribbonId) 
						{ 
							qatRibNode = node; 
							break; 
						} 
					}
				}
				if (qatRibNode == null) 
				{ 
					if (create) 
					{ 
						// A new QAT node starts with the toolbar's current location. SaveQAT then
						// overwrites that value from the stored state.
						qatRibNode = mXmlDoc.CreateElement("QuickAccessToolBar");
						XmlAddAttribute(qatRibNode, "QatID", ribbonId); 
						XmlAddAttribute(qatRibNode, "Location", ComponentManager.Settings.QuickAccessToolBarLocation.ToString());
					} 
				} 
			}
			catch (Exception ex) 
			{ 
				throw ex; 
			}

			return qatRibNode;
		}

		/// <summary> 
		/// Helper function that returns back the node containing the CustomPanels concerning the ribbonId specified. 
		/// </summary> 
		/// <param name="ribbonId">Name to the ribbon. </param> 
		/// <param name="create">Bool representing whether or not the node should be created. </param> 
		/// <returns>XmlNode containing the CustomPanels concerning the ribbonId specified. </returns> 
		private XmlNode GetCustomPanelNode(string ribbonId, bool create) 
		{ 
			XmlNode ribNode = null; 
			XmlNode groupNode = GetCustomPanelsNode("InvCustomPanels", false); 

			try 
			{ 
				if (groupNode != null) 
				{ 
					foreach (XmlNode node in groupNode.ChildNodes) 
					{ 
						XmlAttribute ribIdAttr = node.Attributes["RibbonID"]; 
						if (ribIdAttr != null && ribIdAttr.Value == ribbonId) 
						{ 
							ribNode = node; 
							break; 
						} 
					} 
				} 

				if (ribNode == null) 
				{ 
					if (create) 
					{ 
						ribNode = XmlCreateElement("InvCustomPanel", "RibbonID", ribbonId); 
					} 
				} 
			} 
			catch (Exception ex) 
			{ 
				throw ex; 
			} 

			return ribNode; 
		} 

		/// <summary> 
		/// Helper function that returns back the node containing the sliderCustom concerning the ribbonId specified. 
		/// </summary> 
		/// <param name="ribbonId">Name to the ribbon. </param> 
		/// <param name="create">Bool representing whether or not the node should be created. </param> 
		/// <returns>XmlNode containing the slideoutCustom concerning the ribbonId specified. </returns> 
		private XmlNode GetSlideoutNode(string ribbonId, bool create) 
		{ 
			XmlNode slideoutAppNode=null; 
			XmlNode groupNode = GetSlideoutsNode("InvSlideout", false);
 
			try 
			{ 
				if (groupNode != null) 
				{ 
					foreach (XmlNode node in groupNode.ChildNodes) 
					{ 
						XmlAttribute idAttr = node.Attributes["RibbonID"]; 
						if (idAttr != null && idAttr.Value == ribbonId) 
						{ 
							slideoutAppNode = node; 
							break; 
						}
 					} 
				} 
 
				if (slideoutAppNode == null) 
				{ 
					if (create) 
					{ 
						slideoutAppNode = XmlCreateElement("InvSlideout", "RibbonID", ribbonId); 
					} 
				} 
			} 
			catch (Exception ex) 
			{ 
				throw ex; 
			} 
 
			return slideoutAppNode; 
		}

		/// <summary>  
		/// Helper function that returns back the node containing the expanded flyouts concerning the ribbonId specified.  
		/// </summary>  
		/// <param name="ribbonId">Name to the ribbon.</param>  
		/// <param name="create">Bool representing whether or not the node should be created.</param>  
		/// <returns>XmlNode containing the expanded flyouts state concerning the ribbonId specified.</returns>  
		private XmlNode GetExpandedFlyoutsNode(string ribbonId, bool create)
		{
			XmlNode expFlyRibNode = null;
			XmlNode groupNode = GetNode("InvExpandedFlyouts", false);
 
			try 
			{ 
				if (groupNode != null) 
				{ 
					foreach (XmlNode node in groupNode.ChildNodes) 
					{ 
						XmlAttribute ribIdAttr = node.Attributes["RibbonID"]; 
						if (ribIdAttr != null && ribIdAttr.Value == ribbonId) 
						{ 
							expFlyRibNode = node; 
							break; 
						} 
					} 
				} 
				if (expFlyRibNode == null) 
				{ 
					if (create) 
					{ 
						// The same element name, "Ribbon", is used under both RibbonStates and
						// InvExpandedFlyouts. Lookups are always scoped to their group node.
						expFlyRibNode = XmlCreateElement("Ribbon", "RibbonID", ribbonId); 
					} 
				} 
			} 
			catch (Exception ex) 
			{ 
				throw ex; 
			}
			return expFlyRibNode; 
		}
 
		/// <summary> 
		/// Helper function that returns the node. If Node is not found and Create is specified then the node is created  
		/// otherwise null is returned. 
		/// </summary> 
		/// <param name="strLabel">Label of the node. </param> 
		/// <param name="bCreate">bool value to specify creation. If creating, create at the end. </param> 
		/// <returns>XmlNode corresponding to the strLabel value. </returns> 
		private XmlNode GetNode(string strLabel, bool bCreate) 
		{ 
			if (mXmlDoc == null) 
			{ 
				return null; 
			} 
			XmlNode root = mXmlDoc.DocumentElement; 
			if (root == null) 
			{ 
				return null; 
			}
			// Only direct children of the root are searched, by exact name. The first match is
			// returned.
			foreach (XmlNode node in root.ChildNodes) 
			{ 
				if (node.Name == strLabel) 
				{ 
					return node; 
				} 
			}

			if (bCreate) 
			{ 
				try 
				{ 
					// Node Creation without NameSpace specified. 
					XmlNode newNode = mXmlDoc.CreateNode(XmlNodeType.Element, strLabel, null); 
					return newNode; 
				} 
				catch (ArgumentException ex) 
				{ 
					throw ex; 
				} 
			} 
			// requested node doesn't exist, return NULL. 
			return null; 
		}

		/// <summary> 
		/// Helper function that creates an attribute and adds it to the element.  
		/// </summary> 
		/// <param name="attr_name">Name of the attribute. </param> 
		/// <param name="attr_value">value of the attribute. </param> 
		/// <returns>True if the attribute has been added. </returns> 
		private bool XmlAddAttribute(XmlNode e, string attr_name, string attr_value) 
		{ 
			if (e == null || attr_name == null) 
			{ 
				return false; 
			} 

			// mXmlDoc must be set. Every element and attribute is created from the current
			// document.
			XmlAttribute attr = mXmlDoc.CreateAttribute(attr_name); 

			if (attr != null) 
			{ 
				// A null value still adds the attribute, with an empty value.
				if (attr_value != null) 
				{ 
					attr.Value = attr_value; 
				} 
				e.Attributes.Append(attr); 
				return true; 
			} 

			return false; 
		} 

		/// <summary> 
		/// Helper function that returns an XmlElement with the text and the attribute name and value 
		/// </summary> 
		/// <param name="element_text">Main text to be used. </param> 
		/// <param name="attr_name">External attribute name. </param> 
		/// <param name="attr_value">External attribute value. </param> 
		/// <returns>XmlElement that has been formed based off the text input. </returns> 
		private XmlElement XmlCreateElement(string element_text, string attr_name, string attr_value) 
		{ 
			 if (element_text == null) 
			{ 
				return null; 
			} 

			XmlElement newElement = mXmlDoc.CreateElement(element_text); 

			if (newElement == null) 
			{ 
				return null; 
			} 

			if (attr_name != null) 
			{

				XmlAddAttribute(newElement, attr_name, attr_value); 
			} 

			return newElement;
		} 

		/// <summary> 
		/// Helper function that returns an XmlElement with the text specified. 
		/// </summary> 
		/// <param name="element_text">Text setting. </param> 
		/// <returns>XmlElement with Text Set. </returns> 
		private XmlElement XmlCreateElement(string element_text, string inner_text) 
		{ 
			if (element_text == null) 
			{ 
				return null; 
			} 

			XmlElement newElement = mXmlDoc.CreateElement(element_text); 
			if (newElement != null && inner_text != null) 
			{ 
				// The text is parsed as markup, so ids containing XML-special characters change
				// the element's structure rather than its text.
				newElement.InnerXml = inner_text; 
			} 

			return newElement; 
		} 
		/// <summary> 
		/// Returns true if this is a valid Ribbon Customization XML document. 
		/// </summary> 
		/// <param name="xml">The XML Document to test</param> 
		private static bool IsRibbonCustomizationXML(XmlDocument xml)
		{
			return (xml.DocumentElement != null && xml.DocumentElement.Name != null
				&& xml.DocumentElement.Name == "InvRibbonUICustomization"); 
		}

		private int GetRevisionID(XmlDocument xmlDoc)
		{
			if (xmlDoc == null)
				return -1;
			try
			{
				XmlAttribute revAttrib = xmlDoc.DocumentElement.Attributes["RevID"];
				if (revAttrib == null)
				{
					return -1;
				}

				// A non-numeric RevID yields -1, which the loaders treat as a revision they apply
				// nothing for.
				return Int32.Parse(revAttrib.Value);
			}
			catch (Exception)
			{
				return -1;
			}
		}
		#endregion 

        #region QAT Save Load States
		private static string CustomizedQATSaveState(QuickAccessToolBarSource qat, string ribbonId, QatPersistentObjectSource persistenceOverride)
        {
            QuickAccessToolBarSource qatSource = ComponentManager.QuickAccessToolBar;
            IPersistentObjectSource qatSourceSerializer = qatSource.PersistenceOverride;
            // Temporarily swap the shared QAT serializer for the per-ribbon override. The original
            // is put back after SaveState, so later saves of the shared toolbar use its own
            // serializer.
            qatSource.PersistenceOverride = persistenceOverride;

			// the QatPersistentObjectSource uses this property to distinguish between ribbons
			string prevRibbon = persistenceOverride.CurrentRibbon;
			// The previous CurrentRibbon is restored below, so nested or later callers see their
			// own ribbon id again.
			persistenceOverride.CurrentRibbon = ribbonId;

			// this should void adding the QAT to the ribbon definition
            string retVal = ((ToolBarSource)qat).SaveState();

            // Reset QAT to its original state
            qatSource.PersistenceOverride = qatSourceSerializer;

			// Reset RibbonId
			persistenceOverride.CurrentRibbon = prevRibbon;

            return retVal;
        }

		private static bool CustomizedQATLoadState(QuickAccessToolBarSource qat, string ribbonId, QatPersistentObjectSource persistenceOverride, string qatXml)
        {
            // An empty QAT string loads nothing and reports false. Callers in LoadQAT then fall
            // back to the xml string path.
            if (String.IsNullOrEmpty(qatXml))
            {
                return false;
            }

            QuickAccessToolBarSource qatSource = ComponentManager.QuickAccessToolBar;
            IPersistentObjectSource qatSourceSerializer = qatSource.PersistenceOverride;
            // Same swap-and-restore of the serializer and CurrentRibbon as in the save path,
            // wrapped around LoadState.
            qatSource.PersistenceOverride = persistenceOverride;

			// the QatPersistentObjectSource uses this property to distinguish between ribbons
			string prevRibbon = persistenceOverride.CurrentRibbon;
			persistenceOverride.CurrentRibbon = ribbonId;

			// this should void adding the QAT to the ribbon definition
            ((ToolBarSource)qat).LoadState(qatXml);

            // Reset QAT to its original state
            qatSource.PersistenceOverride = qatSourceSerializer;

			// Reset RibbonId
			persistenceOverride.CurrentRibbon = prevRibbon;

			// Runs after the override is restored, and reads the same QAT xml that was just
			// loaded.
			new QATUtil_CreateUnloadedCommands(qat, qatXml);

            return true;
        }
        #endregion

		#region Member Variables 
		// Optimization for Autocad: Create the ribbon definition once with the QAT saved in the ribbon state
		// Store and apply the QAT settings after the creation of the session definition
        private Dictionary<string, QATStateInfo> mQATStates;
		/// <summary>
		/// Holds a document only between CreateXmlDocument or a parse and DestroyXmlDocument. It is
		/// null at all other times.
		/// </summary>
		XmlDocument mXmlDoc; 
		#endregion 

		#region Static 
		private static RibbonPersistEventHandler sCustomPanelLoaded = null; 
		private static InvRibbonPersistMgr sPersistMgr = null; 
		/// <summary>
		/// Written into every new document. Loaders accept 2, and 1 in a reduced form.
		/// </summary>
		static uint mRevId = 2; //RevId that is supported 
		#endregion Static 
	} 
}

/*
 * Builds a ribbon control from one XAML ribbon file. Depending on the product configuration the
 * file may be skipped; otherwise it is parsed either from caller-supplied memory buffers or from a
 * packaged resource. Its tabs are filtered for LT and OEM modes before being put into the target
 * control. LoadRibbon then initialises the flow and buttons, applies any saved customization XML,
 * sets FirstTimeFlag and ends with InitLoadedRibbon, in that order. The non-LT tab list used for
 * filtering is built lazily and kept in a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Provider;
using System.Windows.Markup;
using System.Windows.Documents;
using System.Collections.Specialized;

using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;
using Autodesk.Ribbon.Util;
using Autodesk.Ribbon;
using Autodesk.Ribbon.Commands;
using JalbeMex.InvRibbonUIResources;

namespace JalbeMex.InvAIRLookResources
{
    public class InvResourceUtilities
    {
        /************************************************************************/
        // LoadRibbon
        /************************************************************************/
        public static void LoadRibbon(string sFile, InvFlowRibbonControl flowControlRibbon,
            string sRibbonCustXmlString, String[] oemRibbonNames, IntPtr[] oemRibbonXamlDataPtrs,
            int[] oemRibbonXamlDataLengths)
        {
            // Special case:
            //  Assembly and Presentation use the same ribbon content.
            if (InvFlowRibbonUtil.IsLT())
            {
                // In LT mode the assembly and presentation files are skipped without parsing,
                // matched case-insensitively, and the target control is left as it was.
                if ((string.Compare(sFile, "AssemblyRibbonContent.xaml", true) == 0) ||
                (string.Compare(sFile, "PresentationRibbonContent.xaml", true) == 0))
                {
                    // Do not need to parse the file.
                    return;
                }
            }
            else
            {
                // Special case:
                //  Some product does not have assembly and drafting,
                //  therefore we do not need to load these ribbon xaml.
                if (!InvFlowRibbonUtil.IsAssemblyAvailable())
                {
                    // Outside LT mode each of these files is skipped only when the matching
                    // product feature is reported missing.
                    if ((string.Compare(sFile, "AssemblyRibbonContent.xaml", true) == 0) ||
                   (string.Compare(sFile, "PresentationRibbonContent.xaml", true) == 0))
                    {
                        // Do not need to parse the file.
                        return;
                    }
                }
                if (!InvFlowRibbonUtil.IsDrawingAvailable())
                {
                    if (string.Compare(sFile, "DrawingRibbonContent.xaml", true) == 0)
                    {
                        // Do not need to parse the file.
                        return;
                    }
                }
            }

            object parsedObject = null;
            try
            {
                // A non-empty name array switches loading to the caller's memory buffers; names,
                // pointers and lengths are parallel arrays read at the same index. The match is
                // exact and case-sensitive, so the name 'Foo' matches only
                // 'FooRibbonContent.xaml'. If no name matches, parsedObject stays null and the
                // root-type check below shows its message box.
                if ((oemRibbonNames.Length > 0))
                {
                    int indx = -1;
                    for (int n = 0; n < oemRibbonNames.Length; n++)
                    {
                        string sSearch = oemRibbonNames[n] + "RibbonContent.xaml";
                        if (sSearch.Equals(sFile))
                        {
                            indx = n;
                            break;
                        }
                    }

                    if (indx >= 0)
                    {
                        int dLength = oemRibbonXamlDataLengths[indx];
                        byte[] xamlDocData = new byte[dLength];

                        // Copies dLength bytes from unmanaged memory, so the pointer must hold at
                        // least that many readable bytes.
                        System.Runtime.InteropServices.Marshal.Copy(
                            oemRibbonXamlDataPtrs[indx], xamlDocData, 0, dLength);

                        MemoryStream ms = new MemoryStream(xamlDocData);
                        ms.Write(xamlDocData, 0, dLength);
                        ms.Seek(0, System.IO.SeekOrigin.Begin);

                        parsedObject = System.Windows.Markup.XamlReader.Load(ms);
                        ms.Close();
                    }
                }
                else
                {
                    // Without OEM names the file is loaded as a compiled resource of the content
                    // assembly through a relative pack URI.
                    string sUri = "/InvAIRLookContent;component/Resources/Ribbon/" + sFile;
                    Uri uri = new Uri(sUri, System.UriKind.Relative);
                    parsedObject = Application.LoadComponent(uri);
                }
            }
            catch (ArgumentNullException e)
            {
                // Argument errors and any other exception from reading or parsing end the load
                // silently, leaving the target control untouched.
                return;
            }
            catch (System.ArgumentException e)
            {
                return;
            }
            catch (Exception e)
            {
                // In OEM application, the xaml file might not exist.
                return;
            }

            // Check the type of the parsed object.
            RibbonTabCollection tabs = null;
            RibbonTab tab = null;
            // Three root forms are accepted: a RibbonControl or a RibbonTabCollection both go
            // through the tab filtering loop, while a single RibbonTab takes the simpler branch
            // below.
            if (parsedObject is RibbonControl)
            {
                RibbonControl ribbon = (RibbonControl)parsedObject;
                tabs = ribbon.Tabs;
            }
            else if (parsedObject is RibbonTabCollection)
            {
                tabs = (RibbonTabCollection)parsedObject;
            }
            else if (parsedObject is RibbonTab)
            {
                tab = (RibbonTab)parsedObject;
            }
            else
            {
                MessageBox.Show("Unknown object at root node. The root object must be RibbonControl, RibbonTabCollection, or RibbonTab.");
                return;
            }

            // A FlowRibbonControl root also passes its VisibleName to the target; other roots keep
            // the existing name.
            if (parsedObject is FlowRibbonControl)
            {
                flowControlRibbon.VisibleName = ((FlowRibbonControl)parsedObject).VisibleName;
            }

            if (tabs != null)
            {
                // Existing tabs are cleared only when a collection is loaded; a single tab is
                // appended to whatever tabs are already there.
                flowControlRibbon.Tabs.Clear();

                bool isLT = InvFlowRibbonUtil.IsLT();
                foreach (RibbonTab t in tabs)
                {
                    // Whole tabs on the LT or OEM block list are dropped, and kept tabs have their
                    // panels trimmed before being added; both checks apply when both modes are on.
                    if (isLT)
                    {
                        if (IsNonLTTab(t.Id))
                        {
                            continue;
                        }
                        else
                        {
                            RemoveNonLTPanels(t);
                        }
                    }

                    if (InvApplicationType.IsOEM)
                    {
                        if (IsNonOEMTab(t.Id))
                        {
                            continue;
                        }
                        else
                        {
                            RemoveNonOEMPanels(t);
                        }
                    }
                    flowControlRibbon.Tabs.Add(t);
                }
            }
            else if (tab != null)
            {
                // A single tab is dropped only for the LT tab list; its panels are not trimmed and
                // the OEM checks are not applied.
                if (!InvFlowRibbonUtil.IsLT() || !IsNonLTTab(tab.Id))
                {
                    flowControlRibbon.Tabs.Add(tab);
                }
            }

            // Removes the last five characters, the '.xaml' suffix, so 'DrawingRibbonContent.xaml'
            // gives 'InvAIRLookUI.DrawingRibbonContent'; a name shorter than five characters
            // throws here.
            string sCmdName = "InvAIRLookUI." + sFile.Substring(0, sFile.Length - 5);
            flowControlRibbon.InitFlow();
            try
            {
                // Errors while setting up buttons are ignored so that customization and the final
                // initialization still run.
                InvFlowRibbonUtil.InitButtons(flowControlRibbon);
            }
            catch (Exception ex)
            {

            }

            // Load Customization
            if (sRibbonCustXmlString != null)
            {
                // Customization is applied only when an XML string was passed and a persistence
                // manager exists; its failures are logged and the load continues.
                InvRibbonPersistMgr persistMgr = InvRibbonPersistMgr.GetRibbonPersistMgr();
                if (persistMgr != null)
                {
                    try
                    {
                        persistMgr.LoadRibbonCustomizationFromXmlString(sRibbonCustXmlString, flowControlRibbon);
                    }
                    catch (Exception e)
                    {
                        InvRibbonUIResources.AssertUtil.WriteLine(e.Message);
                    }
                }
            }

            // The flag is set just before InitLoadedRibbon, once tabs, buttons and customization
            // are all in place.
            flowControlRibbon.FirstTimeFlag = true;
            flowControlRibbon.InitLoadedRibbon();
        }

        /************************************************************************/
        // Non LT tabs
        /************************************************************************/
        private static List<string> mNonLTTabs;
        public static bool IsNonLTTab(string tabId)
        {
            // Filled once on the first call; lookups are exact and case-sensitive, unlike the OEM
            // tab check.
            if (mNonLTTabs == null)
            {
                mNonLTTabs = new List<string>();
                mNonLTTabs.Add("id_TabRoute");
                mNonLTTabs.Add("id_TabRoute_Exit");
                mNonLTTabs.Add("id_TabNailboard");
                mNonLTTabs.Add("id_TabNailboard_Exit");
                mNonLTTabs.Add("id_TabNailboardReview");
                mNonLTTabs.Add("id_TabStressAnalysis_Exit");
                mNonLTTabs.Add("id_TabAFEA_Exit");
                mNonLTTabs.Add("id_TabIFA_Exit");
                mNonLTTabs.Add("id_TabSimulation_Exit");
            }
            return mNonLTTabs.Contains(tabId);
        }

        /// <summary>
        /// Only the two tab ids below are handled, and any other tab returns unchanged. Panels are
        /// collected first and removed in a second loop so tab.Panels is not modified while it is
        /// being enumerated.
        /// </summary>
        public static void RemoveNonLTPanels(RibbonTab tab)
        {
            RibbonPanelCollection removePanels = new RibbonPanelCollection();
            StringCollection nonLtPanelIds = new StringCollection();

            if (tab.Id == "id_TabSheetMetal")
            {
                nonLtPanelIds.Add("id_PanelP_SheetMetalManage");
                nonLtPanelIds.Add("id_PanelP_SheetMetalManageUnfold");
            }
            else if (tab.Id == "id_TabFlatPattern")
            {
                nonLtPanelIds.Add("id_PanelP_FlatPatternManage");
                nonLtPanelIds.Add("id_PanelP_FlatPatternExit");
            }
            else
            {
                return;
            }

            RibbonPanelSource source = null;
            foreach (RibbonPanel ribbonPanel in tab.Panels)
            {
                source = ribbonPanel.Source;
                // A panel is removed when its source id is not in the two-id list, so only the
                // listed panels and panels with no source stay on the tab.
                if (source != null && !nonLtPanelIds.Contains(source.Id))
                {
                    removePanels.Add(ribbonPanel);
                }
            }

            foreach (RibbonPanel ribbonPanel in removePanels)
            {
                tab.Panels.Remove(ribbonPanel);
            }
        }

        private static bool IsNonOEMTab(string tabId)
        {
            // The match is culture-aware and case-insensitive, so 'ID_ONLINETAB' is also treated
            // as a non-OEM tab.
            return string.Equals(tabId, "id_OnlineTab", StringComparison.CurrentCultureIgnoreCase);
        }

        private static void RemoveNonOEMPanels(RibbonTab tab)
        {
            RibbonPanelCollection removePanels = new RibbonPanelCollection();

            // Only the tab with id 'id_GetStarted' is changed: it loses every panel whose source
            // id is 'id_Panel_Tutorial', with removal deferred to a second loop as in
            // RemoveNonLTPanels.
            if (tab.Id == "id_GetStarted")
            {
                foreach (RibbonPanel ribbonPanel in tab.Panels)
                {
                    RibbonPanelSource source = ribbonPanel.Source;
                    if (source != null && source.Id == "id_Panel_Tutorial")
                    {
                        removePanels.Add(ribbonPanel);
                    }
                }

                foreach (RibbonPanel ribbonPanel in removePanels)
                {
                    tab.Panels.Remove(ribbonPanel);
                }
            }
        }
    }
}

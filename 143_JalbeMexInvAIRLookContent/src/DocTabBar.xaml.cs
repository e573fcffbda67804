/*
 * Implements a horizontal document tab strip that keeps every open document in one ordered
 * sequence split across three segments: tabs scrolled off to the left, tabs shown in the Tabs
 * panel, and tabs scrolled off to the right. Public calls such as AddDoc, RemoveDoc, SetDoc and
 * ActivateDoc first forward to DocWindowsManager.Instance.DocTabInterface and then update the
 * local tabs. Clicks, menu choices, activation changes and drag-drop moves go out through the
 * IDocTabMessages handler as document Tags. A global index counts the left list, then the visible
 * children, then the right list, and GetAt, FindByTag, RemoveTab and GetActiveDocTabIndex all rely
 * on that order. Scrolling, adding, removing and resizing move tabs between the segments by
 * comparing their widths with TabGrid's actual width, and a timer hides hover tooltips again after
 * seven seconds.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JalbeMex.InvAIRLookContent.Doc;
using System.Windows.Threading;


namespace JalbeMex.InvAIRLookContent
    {
       //--------------------------------------------------------------
       // class DocTabBar
       //--------------------------------------------------------------
       public partial class DocTabBar : UserControl, IDocTabBar
        {
           private IDocTabMessages m_handler = null;								  //< Clickec button message handler
           /// <summary>
           /// Set to true only around the IsActive assignment in ActivateDoc; FireOnActive checks
           /// it, so activations requested from outside are not sent back to the handler as
           /// OnActive.
           /// </summary>
           private bool m_bActivateFromExternal = false;                              //  DocTab.IsActivated is signaled from within here or outside

           /// <summary>
           /// Cleared again by TabHoverChanged and HideAllToolTips, so it refers to at most one tab
           /// at a time.
           /// </summary>
           private DocTab m_ToolTip_Item = null;                                      //< DocTab to show tool tip about
           /// <summary>
           /// Static, so the setting is shared by every bar; AddTab and CreateMenuItem read it when
           /// they build new tabs and menu items.
           /// </summary>
           private static bool s_bTooltipEnabled = true;                              //< for edit
           /// <summary>
           /// Holds the most recently constructed bar; IsToolTipEnabled pushes a change only to
           /// this instance.
           /// </summary>
           private static DocTabBar mThis = null;


           /// <summary>
           /// Setting the same value again does nothing; a real change is re-applied at once to the
           /// existing tabs and buttons of mThis, and tabs created later pick it up in AddTab.
           /// </summary>
           public static bool IsToolTipEnabled 
            {
              get { return s_bTooltipEnabled; }
              set
               {
                  if (s_bTooltipEnabled != value)
                   {
                      s_bTooltipEnabled = value;
                      if (mThis != null) mThis.EnableToolTips(s_bTooltipEnabled);                     
                   }
               }
            } 

           /// <summary>
           /// Walks all three segments so that hidden tabs carry the same setting when they scroll
           /// back in; elements of Tabs that are not DocTab, and every child of _this, get only the
           /// plain ToolTipService flag.
           /// </summary>
           private void EnableToolTips(bool bEnable)
            {
               foreach (DocTab doc in m_left_tabs) doc.EnableToolTip(bEnable);
               foreach (UIElement it in this.Tabs.Children) 
                {
                   DocTab doc = it as DocTab;
                   if (doc != null) doc.EnableToolTip(bEnable);
                   else if (it != null) ToolTipService.SetIsEnabled(it, bEnable);
                }
               foreach (DocTab doc in m_right_tabs) doc.EnableToolTip(bEnable);
               foreach (UIElement it in _this.Children) ToolTipService.SetIsEnabled(it, bEnable);
            }

           /// <summary>
           /// Tabs scrolled off the left edge, kept in display order: the last entry sits just left
           /// of the first visible tab, so scroll_right_makeup appends here while scroll_left and
           /// ExtendItems take from the end.
           /// </summary>
           private List<DocTab> m_left_tabs = new List<DocTab>();
           /// <summary>
           /// Tabs scrolled off the right edge, in display order: entry 0 sits just right of the
           /// last visible tab, so it is taken first when scrolling right, and overflowing visible
           /// tabs are inserted at index 0.
           /// </summary>
           private List<DocTab> m_right_tabs = new List<DocTab>();
           /// <summary>
           /// Both slash kinds count as separators in FileNameOf and FilePathOf.
           /// </summary>
           private readonly char[] FILE_PATH_SEP = new char[] { '/','\\' };

           /// <summary>
           /// Started by ShowToolTip; its tick hides every tooltip, using the interval set in
           /// ThumbnailInit.
           /// </summary>
           DispatcherTimer timerThumbnail = new DispatcherTimer();

           /// <summary>
           /// InitializeComponent must run first because PrepareInsertMark reads the InsertMark
           /// resource from theGrid; the constructor then makes this bar the target of the static
           /// tooltip switch and registers it as CommonPage.DocTab.
           /// </summary>
           public DocTabBar()
            {
               InitializeComponent();
               PrepareInsertMark();
               ThumbnailInit();

               mThis = this;

               CommonPage.DocTab = this;

            }

           /// <summary>
           /// Disables the whole control and passes the same flag to the handler when one is set.
           /// </summary>
           public void EnableLogic(bool bEnable)
            {
               IsEnabled = bEnable;
               if (m_handler != null)
                   m_handler.EnableDocTabLogic (bEnable);
            }

           /// <summary>
           /// The handler is also given to DocWindowsManager, so both report to the same receiver.
           /// </summary>
           public void SetMessagesHandler(IDocTabMessages handler)
            {
                m_handler = handler;
                Doc.DocWindowsManager.Instance.DocTabMessageHandler = handler;
            }

           //------------------- window button click handlers
           protected void cascade_click(object sender, RoutedEventArgs e)
            {
               if (m_handler != null) 
                   m_handler.OnCascadeClick();
            }
            
           /// <summary>
           /// Forwarded as OnArrangeClick; without a handler the button does nothing.
           /// </summary>
           protected void tile_click(object sender, RoutedEventArgs e)
            {
               if (m_handler != null) 
                   m_handler.OnArrangeClick();
            }
           
           /// <summary>
           /// Opens a popup listing every document, including the ones scrolled out of view.
           /// </summary>
           protected void list_click(object sender, RoutedEventArgs e)
            {
               TrackDocMenu();
            }

           protected void left_click(object sender, RoutedEventArgs e) 
            {
               scroll_left();
            }

           protected void right_click(object sender, RoutedEventArgs e)
            {
               scroll_right();
            }

           // doctab notifications
           public void close_click(object sender, RoutedEventArgs e)
            {
               // Senders that are not DocTab are ignored; the handler receives the document's Tag,
               // not the tab control.
               var doc = sender as DocTab;
               if (doc != null && m_handler != null) 
                   m_handler.OnCloseClick(doc.GetItem().Tag);
            }


           /// <summary>
           /// The menu handlers below share one pattern: map the sending tab to its Tag and forward
           /// it, doing nothing when there is no handler or the sender is not a tab.
           /// </summary>
           public void OnMenuClose(object sender, RoutedEventArgs e)
            {
               var doc = sender as DocTab;
               if (doc != null && m_handler != null) 
                   m_handler.OnMenuClose(doc.GetItem().Tag);
            }

           public void OnMenuRestore(object sender, RoutedEventArgs e)
            {
               var doc = sender as DocTab;
               if (doc != null && m_handler != null) 
                   m_handler.OnMenuRestore(doc.GetItem().Tag);
            }

           public void OnMenuMinimize(object sender, RoutedEventArgs e)
            {
               var doc = sender as DocTab;
               if (doc != null && m_handler != null) 
                   m_handler.OnMenuMinimize(doc.GetItem().Tag);
            }

           public void OnMenuMaximize(object sender, RoutedEventArgs e)
            {
               var doc = sender as DocTab;
               if (doc != null && m_handler != null) 
                   m_handler.OnMenuMaximize(doc.GetItem().Tag);
            }

           public void OnMenuSave(object sender, RoutedEventArgs e)
            {
               var doc = sender as DocTab;
               if (doc != null && m_handler != null) 
                   m_handler.OnMenuSave(doc.GetItem().Tag);
            }

           public void OnMenuProperty(object sender, RoutedEventArgs e)
            {
               var doc = sender as DocTab;
               if (doc != null && m_handler != null) 
                   m_handler.OnMenuProperty(doc.GetItem().Tag);
            }

           /// <summary>
           /// Returns 0 when the sender is not a tab or no handler is set; otherwise the handler's
           /// value passes through unchanged.
           /// </summary>
           public int OnGetDocMinMaxState(object sender)
            {
               var doc = sender as DocTab;
               if (doc != null && m_handler != null) 
                   return m_handler.OnGetDocMinMaxState(doc.GetItem().Tag);
               return 0;
            }

           /// <summary>
           /// Asks the handler for a native bitmap of cx by cy pixels, wraps it as a BitmapSource,
           /// and then hands the handle and its extra data back through OnReleaseThumbnailPreview.
           /// Returns null when the handler reports failure or gives a zero handle.
           /// </summary>
           public BitmapSource OnGetDocThumbnailPreview(object sender, int cx, int cy)
            {
               var doc = sender as DocTab;
               if (doc != null && m_handler != null) 
                {
                   IntPtr bitmap_handle = IntPtr.Zero;
                   IntPtr additional_data = IntPtr.Zero;
                   bool ok = m_handler.OnGetDocThumbnailPreview(doc.GetItem().Tag, cx, cy, out bitmap_handle, out additional_data);
                   if (ok && bitmap_handle != IntPtr.Zero)
                    {
                       // The source rectangle and the size options both use cx by cy, so the
                       // result has the requested size.
                       BitmapSource bmp_src = Imaging.CreateBitmapSourceFromHBitmap(bitmap_handle, IntPtr.Zero,
                                                                                    new System.Windows.Int32Rect(0, 0, cx, cy),
                                                                                    BitmapSizeOptions.FromWidthAndHeight(cx, cy));
                       // Release follows right after the BitmapSource is built and is paired with
                       // the additional data that the same handler call returned.
                       m_handler.OnReleaseThumbnailPreview(bitmap_handle,additional_data);

                       // record resolution and doc name length
                       int index = this.FindByTag(doc.GetItem().Tag); // record only if the document is in list
                       // The preview is reported with the tab's global index and the length of
                       // FileName plus FileExt; for example, FileName report and FileExt .xlsx
                       // send 11.
                       if (index > -1)
                        {
                           string name = doc.FileName + doc.FileExt;
                           int len = name.Length;
                           m_handler.OnDocumentTabPreview (index, len);  // notify logging of just hoverover tooltip Preview being displayed
                        }
                       return bmp_src;
                    }
                }
               return null;
            }

           //------------------- tab bar model

           private double max_tabbar_width { get { return TabGrid.ActualWidth; } }

           /// <summary>
           /// True while any tab is hidden on the left; it drives the ScrollLeft button's
           /// visibility.
           /// </summary>
           public bool CalcLeftScrollEnabled
            {
               get 
                {
                   if (m_left_tabs.Count <= 0)
                       return false;
                   return true;
                }
            }
           /// <summary>
           /// True while any tab is hidden on the right; it drives the ScrollRight button's
           /// visibility.
           /// </summary>
           public bool CalcRightScrollEnabled
            {
               get
                {
                   if (m_right_tabs.Count <= 0)
                       return false;
                   return true;
                }
            }

           /// <summary>
           /// Brings back the hidden tab next to the visible ones. scroll_left_makeup first pushes
           /// trailing visible tabs to the right list to make room for its width, then the tab is
           /// inserted at the front of the panel and its tooltip is shown.
           /// </summary>
           private void scroll_left()
            {
               if (m_left_tabs.Count > 0)
                {
                   DocTab item = m_left_tabs[m_left_tabs.Count - 1];
                   m_left_tabs.RemoveAt(m_left_tabs.Count - 1);
                   scroll_left_makeup(WidthOf(item), 0);
                   Tabs.Children.Insert(0, item);
                   ShowToolTip(item);
                   ScrollLeft.Visibility = CalcLeftScrollEnabled ? Visibility.Visible : Visibility.Hidden;
                }
            }

           /// <summary>
           /// Appends the first hidden right tab to the panel, then scroll_right_makeup either
           /// pulls in more right tabs when there is room or moves leading tabs to the left list
           /// when the panel overflows.
           /// </summary>
           private void scroll_right()
            {
               if (m_right_tabs.Count > 0)
                {
                   DocTab item = m_right_tabs[0];
                   m_right_tabs.RemoveAt(0);
                   Tabs.Children.Add(item);
                   scroll_right_makeup(0, 0);
                   ShowToolTip(item);
                   ScrollRight.Visibility = CalcRightScrollEnabled ? Visibility.Visible : Visibility.Hidden;
                }
            }

           /// <summary>
           /// Only Collapsed tabs are skipped, because Hidden tabs still take space in the panel.
           /// </summary>
           private double calc_cur_visible_tab_width()
            {
               double w = 0;      
               foreach (UIElement item in Tabs.Children)
                {
                   DocTab tab = item as DocTab;
                   if (tab.Visibility != System.Windows.Visibility.Collapsed)
                       w += WidthOf(tab);
                }
               return w;    
            }

           /// <summary>
           /// Makes room for extra_needed pixels by moving trailing visible tabs to the front of
           /// m_right_tabs until the sum fits or the panel is empty. Example: with a bar of 300,
           /// visible tabs of 100, 100 and 100, and an incoming 120 tab, the total goes 420, 320,
           /// 220, so two tabs move right and ScrollRight is refreshed.
           /// </summary>
           private void scroll_left_makeup(double extra_needed, double scroll_width_added)
            {
               extra_needed -= scroll_width_added;
               double w = calc_cur_visible_tab_width();
               w += extra_needed;
               if (w > max_tabbar_width)
                {
                   while (w > max_tabbar_width && Tabs.Children.Count > 0)
                    {
                       DocTab item = Tabs.Children[Tabs.Children.Count - 1] as DocTab;
                       Tabs.Children.RemoveAt(Tabs.Children.Count - 1);
                       m_right_tabs.Insert(0, item);
                       w -= WidthOf(item);
                    }
                   ScrollRight.Visibility = CalcRightScrollEnabled ? Visibility.Visible : Visibility.Hidden;
                }
            }

           /// <summary>
           /// Rebalances after a tab was appended: if the panel still fits, it keeps taking tabs
           /// from the right list while they fit; otherwise it moves leading tabs to the end of the
           /// left list.
           /// </summary>
           private void scroll_right_makeup(double extra_needed,double scroll_width_added)
            {
               extra_needed -= scroll_width_added;
               double w = calc_cur_visible_tab_width();
               w += extra_needed;
               if (w <= max_tabbar_width)
                {
                   // try to add at least one more doc to the end
                   DocTab item;
                   while (w < max_tabbar_width && m_right_tabs.Count > 0)
                    {
                       item = m_right_tabs[0];
                       // A tab that would overflow stops the loop, so order is kept and no later,
                       // narrower tab jumps ahead of it.
                       if (w + WidthOf(item) > max_tabbar_width)
                           break;
                       m_right_tabs.RemoveAt(0);
                       Tabs.Children.Add(item);
                       w += WidthOf(item);
                    }
                   ScrollRight.Visibility = CalcRightScrollEnabled ? Visibility.Visible : Visibility.Hidden;
                   return;
                }
               // At least one tab always stays visible, so a tab wider than the bar is still
               // shown. Example: tabs of 100, 100 and 100 plus a newly appended 80 total 380
               // against a bar of 300; moving the first 100 to the left list leaves 280.
               while (w > max_tabbar_width && Tabs.Children.Count > 1)
                {
                   DocTab item = Tabs.Children[0] as DocTab;
                   Tabs.Children.RemoveAt(0);
                   m_left_tabs.Add(item);
                   w -= WidthOf(item);
                }
               ScrollLeft.Visibility = CalcLeftScrollEnabled ? Visibility.Visible : Visibility.Hidden;
            }


           /// <summary>
           /// Sum of all three segments; global indexes run from 0 to DocCount - 1.
           /// </summary>
           public int DocCount { get { return m_left_tabs.Count + Tabs.Children.Count + m_right_tabs.Count; } }

           //------------------- doctabbar supplied interface
           //--==========------------------------ interface implementation
           public void AddDoc(DocTabItemData data)
            {
               // In each of the calls in this group, DocWindowsManager's interface is updated
               // before the local tab is touched.
               Doc.DocWindowsManager.Instance.DocTabInterface.AddDoc(data);
               AddTab(new DocItem(data));
            }

           public bool RemoveDoc(object tag)
            {
               // The manager is told even when no tab carries this tag; the return value reflects
               // only the local tab.
               Doc.DocWindowsManager.Instance.DocTabInterface.RemoveDoc(tag);
               int i = FindByTag(tag);
               if (i == -1) return false;
               return RemoveTab(i);
            }


           public bool RemoveAt(int index)
            {
               // The same index is applied unchanged to the manager and to the local global order.
               Doc.DocWindowsManager.Instance.DocTabInterface.RemoveAt(index);
               return RemoveTab(index);
            }

           public bool SetDoc(DocTabItemData data)
            {
               Doc.DocWindowsManager.Instance.DocTabInterface.SetDoc(data);
               // Only the tab's displayed data changes; its position and segment stay the same.
               int i = FindByTag(data.Tag);
               if (i == -1)
                   return false;
               DocTab doc = GetAt(i);
               doc.UpdateDoc(data);
               return true;
            }

           /// <summary>
           /// Marks the tab active without notifying the handler; the flag is restored right after
           /// the setter, so it only affects notifications raised during that assignment. Returns
           /// false for an unknown tag.
           /// </summary>
           public bool ActivateDoc(object tag)
            {
               Doc.DocWindowsManager.Instance.DocTabInterface.ActivateDoc(tag);
               int i = FindByTag(tag);
               if (i == -1) return false;
               DocTab doc = GetAt(i);
               if (doc != null)
                {
                   m_bActivateFromExternal = true;   // block sending OnActive message to the client
                   doc.IsActive = true;
                   m_bActivateFromExternal = false;
                }
               return true;
            }

           /// <summary>
           /// Moves activation by one position with wraparound over all segments, hidden ones
           /// included. Example: with 4 documents and index 3 active, next gives 0; with none
           /// active, GetActiveDocTabIndex returns -1, so next gives 0 and previous gives 3.
           /// </summary>
           public void NavigateToNext(bool bNext)
            {
               if (DocCount < 2) return;
               int i = GetActiveDocTabIndex();
               if (bNext)
                {
                   i += 1;
                   if (i >= DocCount)
                       i = 0;
                }
               else
                {
                   i -= 1;
                   if (i < 0)
                       i = DocCount - 1;
                }
               // Goes through OnTabClick, so when a handler exists the switch is requested from it
               // instead of being done here.
               DocTab doc = GetAt(i);
               if (doc != null)
                   OnTabClick(doc);
            }

           /// <summary>
           /// Uses string Equals, so the match is exact and case-sensitive; returns the global
           /// index of the first match or -1.
           /// </summary>
           public int Find(string file_name)
            {
               int i = 0;
               foreach (DocTab it in m_left_tabs) 
                {
                   DocItem docitem = it.GetItem();
                   if (docitem.Name.Equals(file_name)) return i;
                   i++;
                }

               foreach (UIElement item in Tabs.Children)
                {
                   DocItem docitem = ((DocTab)item).GetItem();
                   if (docitem != null && docitem.Name.Equals(file_name)) return i;
                   i++;
                }

               foreach (DocTab it in m_right_tabs) 
                {
                   DocItem docitem = it.GetItem();
                   if (docitem.Name.Equals(file_name)) return i;
                   i++;
                }
               return -1;
            }

           /// <summary>
           /// Compares with the Tag's own Equals, so tags with value equality also match copies.
           /// Returns -1 when nothing matches, which GetAt then turns into null.
           /// </summary>
           public int FindByTag(object obj)
            {
               int i = 0;
               foreach (DocTab it in m_left_tabs) 
                {
                   DocItem docitem = it.GetItem();
                   if (docitem.Tag.Equals(obj)) return i;
                   i++;
                }

               foreach (UIElement item in Tabs.Children)
                {
                   DocItem docitem = (item as DocTab).GetItem();
                   if (docitem != null && docitem.Tag.Equals(obj)) return i;
                   i++;
                }

               foreach (DocTab it in m_right_tabs) 
                {
                   DocItem docitem = it.GetItem();
                   if (docitem.Tag.Equals(obj)) return i;
                   i++;
                }
               return -1;
            }

           /// <summary>
           /// With a handler, the click is reported, the document's min/max state is read back, and
           /// usage data is recorded, returning false; without a handler nothing happens and true
           /// is returned.
           /// </summary>
           public bool OnTabClick(DocTab sender)
            {
               if (m_handler != null)
                {
                   m_handler.OnClick(sender.GetItem().Tag);
                   int minMaxState = m_handler.OnGetDocMinMaxState(sender.GetItem().Tag);
                   // Passes the document count, the tab's FileName length, its ToolTipNameLength
                   // and the state just read to RecordCIP_OnTabClick.
                   m_handler.RecordCIP_OnTabClick(DocCount, sender.FileName.Length, sender.ToolTipNameLength, minMaxState);
                   return false;
                }
               return true;
            }

           /// <summary>
           /// deactive may be null when no other tab was active; nothing is sent while
           /// m_bActivateFromExternal is set.
           /// </summary>
           private void FireOnActive(DocTab active, DocTab deactive)
            {
               if (m_bActivateFromExternal) // activated by external command/code, don't notify
                   return;
               if (m_handler != null)
                   m_handler.OnActive(active.GetItem().Tag, deactive != null ? deactive.GetItem().Tag : null);
            }

           /// <summary>
           /// Keeps at most one active tab: when a tab turns active, the first other active tab
           /// found is deactivated and reported as the previous one. Changes to inactive are
           /// ignored here.
           /// </summary>
           private void TabActiveChanged(object sender, RoutedPropertyChangedEventArgs<bool> e)
            {
               if (e.NewValue)
                {
                   // deactivate showing tab if any
                   foreach (DocTab it in m_left_tabs)
                    {
                       if (it == sender) continue;
                       if (it.IsActive == false) continue;
                       it.IsActive = false;
                       FireOnActive(sender as DocTab, it);
                       return;
                    }

                   foreach (UIElement _it in Tabs.Children)
                    {
                       DocTab it = _it as DocTab;
                       if (it == sender) continue;
                       if (it.IsActive == false) continue;
                       it.IsActive = false;
                       FireOnActive(sender as DocTab, it);
                       return;
                    }

                   foreach (DocTab it in m_right_tabs)
                    {
                       if (it == sender) continue;
                       if (it.IsActive == false) continue;
                       it.IsActive = false;
                       FireOnActive(sender as DocTab, it);
                       return;
                    }
                   // no other tab was active before
                   FireOnActive(sender as DocTab, null);
                }
            }

           /// <summary>
           /// When a tab gains hover, the first other hovered tab loses it and the method returns
           /// at once. In every other case, including any loss of hover, the current tooltip is
           /// hidden and the timer stopped.
           /// </summary>
           private void TabHoverChanged(object sender, RoutedPropertyChangedEventArgs<bool> e)
            {
               if (e.NewValue)
                {
                   // clear prev hover
                   foreach (DocTab it in m_left_tabs)
                    {
                       if (it == sender) continue;
                       if (it.IsHover == false) continue;
                       it.IsHover = false;
                       return;
                    }

                   foreach (UIElement _it in Tabs.Children)
                    {
                       DocTab it = _it as DocTab;
                       if (it == sender) continue;
                       if (it.IsHover == false) continue;
                       it.IsHover = false;
                       return;
                    }

                   foreach (DocTab it in m_right_tabs)
                    {
                       if (it == sender) continue;
                       if (it.IsHover == false) continue;
                       it.IsHover = false;
                       return;
                    }
                }

               // Reached on any hover loss, and on a hover gain when no other hovered tab had to
               // be cleared.
               if (m_ToolTip_Item != null)
                {
                   HideToolTip(m_ToolTip_Item);
                   m_ToolTip_Item = null;
                   timerThumbnail.Stop();
                }
            }

           /// <summary>
           /// Maps a global index through the segments in order. Example: with 2 left, 3 visible
           /// and 1 right, index 4 gives Tabs.Children[2] and index 5 gives m_right_tabs[0];
           /// out-of-range indexes give null.
           /// </summary>
           public DocTab GetAt(int index)
            {
               if (index < 0 || index >= DocCount) return null;
               if (index < m_left_tabs.Count)
                   return m_left_tabs[index];
               index -= m_left_tabs.Count;
               if (index < Tabs.Children.Count)
                   return (Tabs.Children[index] as DocTab);
               index -= Tabs.Children.Count;
               return m_right_tabs[index];
            }

           /// <summary>
           /// i is raised before each test, so on a hit it already holds the global index; the
           /// later segments are scanned only while nothing has been found. Returns -1 when no tab
           /// is active.
           /// </summary>
           public int GetActiveDocTabIndex()
            {
               int i = -1;
               bool fInTheList = false;
               foreach (DocTab it in m_left_tabs)
                {
                   i++;
                   if (it.IsActive)
                    {
                       fInTheList = true;
                       break;
                    }
                }

               if (fInTheList == false)
                {
                   foreach (UIElement item in Tabs.Children)
                    {
                       i++;
                       if (((DocTab)item).IsActive)
                        {
                           fInTheList = true;
                           break;
                        }
                    }
                }

               if (fInTheList == false)
                {
                   foreach (DocTab it in m_right_tabs)
                    {
                       i++;
                       if (it.IsActive)
                        {
                           fInTheList = true;
                           break;
                        }
                    }
                }
               if (fInTheList == false)
                   return -1;
               return i;
            }

           /// <summary>
           /// Unknown tags give 0, because FindByTag returns -1 and GetAt returns null for it.
           /// </summary>
           public int GetDocumentNameLength(object obj)
            {
               int index = FindByTag(obj);
               DocTab doc = GetAt(index);
               if (doc == null)
                   return 0;
               return doc.FileName.Length + doc.FileExt.Length;
            }

           /// <summary>
           /// Uses the DocItem description length; unknown tags give 0.
           /// </summary>
           public int GetToolTipLength(object obj)
            {
               int index = FindByTag(obj);
               DocTab doc = GetAt(index);
               if (doc == null)
                   return 0;
               return doc.GetItem().Desc.Length;
            }

           //------------------- helpers
           private string FileNameOf(string path)
            {
               // Example: a/b/c.txt gives c.txt; a trailing separator, as in a/b/, or a path with
               // no separator returns the input unchanged.
               int pos = path.LastIndexOfAny(FILE_PATH_SEP);
               if (pos > -1 && pos < path.Length - 1)
                   return path.Substring(pos + 1);
               return path;
            }

           private string FilePathOf(string path)
            {
               // Example: a/b/c.txt gives a/b; a path with no separator is returned whole.
               int pos = path.LastIndexOfAny(FILE_PATH_SEP);
               if (pos > -1)
                   return path.Substring(0, pos);
               return path;
            }

           //-------------------- tab helpers
           protected void AddTab(DocItem item)
            {
               // Each tab gets this bar's activation and hover handlers and this bar as Owner, so
               // its events and menu commands come back here.
               DocTab doc = new DocTab(item);
               doc.ActiveChanged += TabActiveChanged;
               doc.HoverChanged += TabHoverChanged;
               doc.Owner = this;
               doc.EnableToolTip(DocTabBar.s_bTooltipEnabled);

               // If tabs are already hidden on the right, the new tab goes after them to keep
               // order, even if it would fit on screen.
               if (m_right_tabs.Count > 0)
                   m_right_tabs.Add(doc);
               else
                {
                   //check libarary doc's width
                   double w1 = calc_cur_visible_tab_width();
                   double w2 = WidthOf(doc);
                   // Strict less-than, so a tab that would exactly fill the bar is hidden. Before
                   // the first layout ActualWidth is 0, so every tab added then goes to the right
                   // list until ExtendItems runs when the width grows. Example: bar 300, visible
                   // 250, new 60 gives 310, so the tab is hidden and ScrollRight shown.
                   if (w1 + w2 < max_tabbar_width)
                    {
                       Tabs.Children.Add(doc);
                       // Only the first tab placed in an empty panel is activated automatically.
                       if (Tabs.Children.Count == 1)
                           doc.IsActive = true;
                    }
                   else
                    {
                       // too much tabs, scr buts
                       m_right_tabs.Add(doc);
                       if (ScrollRight.Visibility != System.Windows.Visibility.Visible)
                           ScrollRight.Visibility = System.Windows.Visibility.Visible;
                    }
                }

               // The handler hears the new total after every add.
               if (m_handler != null)
                   m_handler.OnItemCountChange(DocCount);
            }

           /// <summary>
           /// Removes by global index from whichever segment holds it, updating that side's scroll
           /// button, then moves activation if needed, refills the panel and reports the new count.
           /// </summary>
           protected bool RemoveTab(int index)
            {
               if (index < 0 || index >= DocCount) return false;
               DocTab doc = null;
               // left hidden
               if (index < m_left_tabs.Count)
                {
                   doc = m_left_tabs[index];
                   m_left_tabs.RemoveAt(index);
                   ScrollLeft.Visibility = CalcLeftScrollEnabled ? Visibility.Visible : Visibility.Hidden;
                }
               else if (index < m_left_tabs.Count + Tabs.Children.Count)
                {
                   doc = Tabs.Children[index - m_left_tabs.Count] as DocTab;
                   Tabs.Children.RemoveAt(index - m_left_tabs.Count);
                }
               else
                {
                   doc = m_right_tabs[index - (m_left_tabs.Count + Tabs.Children.Count)];
                   m_right_tabs.RemoveAt(index - (m_left_tabs.Count + Tabs.Children.Count));
                   ScrollRight.Visibility = CalcRightScrollEnabled ? Visibility.Visible : Visibility.Hidden;
                }

               // Activation passes to the tab that now holds the removed index, or to the one
               // before it when the last tab was removed. Example: three tabs with active index 2
               // removed leaves two, so index 1 becomes active; removing the only tab activates
               // nothing.
               if (doc.IsActive)
                {
                   if (index < DocCount)
                       GetAt(index).IsActive = true;
                   else if (index > 0)
                       GetAt(index - 1).IsActive = true;
                }

               // Space may have been freed, so hidden tabs are pulled back into the panel when
               // they fit.
               ExtendItems();
               if (m_handler != null)
                   m_handler.OnItemCountChange(DocCount);

               return true;
            }

           /// <summary>
           /// Builds one entry of the document list menu, checked when its tab is active, with the
           /// tab's tooltip only while tooltips are enabled.
           /// </summary>
           private MenuItem CreateMenuItem(DocTab tab)
            {
               MenuItem item = new MenuItem();
               // WPF reads a single underscore in a menu header as an access-key marker, so it is
               // doubled to show literally.
               item.Header = tab.GetItem().Name.Replace("_", "__");

               // A WindowIndex above 0 is shown after a colon, for example report.txt:2.
               if (tab.GetItem().WindowIndex > 0)
                   item.Header = item.Header + ":" + tab.GetItem().WindowIndex.ToString();

               // The tab itself is kept in Tag so ContextMenu_Click can find it again.
               item.Tag = tab;

               if (tab.IsActive)
                   item.IsChecked = true;

               // To support keyboard navigation, we need to set the Click event handler.
               item.Click += ContextMenu_Click;
               if (DocTabBar.s_bTooltipEnabled)
                  item.ToolTip = tab.ToolTip;
               ToolTipService.SetIsEnabled(item, DocTabBar.s_bTooltipEnabled);

               return item;
            }

           /// <summary>
           /// Each item is inserted at position 0, so the menu lists documents in reverse tab
           /// order, with the last tab at the top.
           /// </summary>
           protected ContextMenu CreateDocListMenu()
            {
               //Create our context menu
               ContextMenu menu = new ContextMenu();

               foreach (DocTab doc in m_left_tabs)
                   menu.Items.Insert(0, CreateMenuItem(doc));

               foreach (UIElement item in Tabs.Children)
                {
                   DocTab doc = item as DocTab;
                   menu.Items.Insert(0, CreateMenuItem(doc));
                }

               foreach (DocTab doc in m_right_tabs)
                   menu.Items.Insert(0, CreateMenuItem(doc));

               return menu;
            }

           /// <summary>
           /// Shows the menu above the List button; nothing opens when there are no documents.
           /// </summary>
           protected void TrackDocMenu()
            {
               ContextMenu cm = CreateDocListMenu();
               if (cm.Items.Count == 0)
                   return;
               cm.Placement = PlacementMode.Top;

               cm.PlacementTarget = List;
               cm.IsOpen = true;
            }

           /// <summary>
           /// With a handler the choice is reported as a click on the document's Tag; without one
           /// the tab is activated directly.
           /// </summary>
           private void ContextMenu_Click(object sender, RoutedEventArgs e)
            {
               MenuItem item = sender as MenuItem;
               if (item == null) return;
               DocTab tab = item.Tag as DocTab;
               if (tab != null)
                {
                   if (m_handler != null)
                    {
                       m_handler.OnClick(tab.GetItem().Tag);
                    }
                   else
                       tab.IsActive = true;
                }
            }

           /// <summary>
           /// An explicit Width is used as is; an automatic (NaN) width is measured against 2000 by
           /// 50 available space and the desired width is taken.
           /// </summary>
           protected double WidthOf(FrameworkElement e)
            {
               if (Double.IsNaN(e.Width))
                {
                   e.Measure(new Size(2000, 50));
                   return e.DesiredSize.Width;
                }
               return e.Width;
            }

           //------------------------------- ToolTip management
           private void ThumbnailInit() 
            {
               // TimeSpan ticks are 100 ns units.
               timerThumbnail.Interval = new TimeSpan(70000000); //7 s
               timerThumbnail.Tick += ThumbnailTimerEvent;
            }
           /// <summary>
           /// Keeps one tooltip at a time: all others are hidden first, which also stops the timer,
           /// then this tab is marked hovered, becomes m_ToolTip_Item, and a fresh countdown
           /// starts.
           /// </summary>
           private void ShowToolTip(DocTab tab)
            {
               HideAllToolTips();
               tab.ShowToolTip();
               tab.IsHover = true;
               m_ToolTip_Item = tab;
               timerThumbnail.Start();
            }

           /// <summary>
           /// Hover is reset to the real mouse state, so a tab still under the pointer stays
           /// hovered.
           /// </summary>
           private void HideToolTip(DocTab tab)
            {
               tab.HideToolTip();
               tab.IsHover = tab.IsMouseOver;
            }

           /// <summary>
           /// Clears tooltips in every segment, stops the timer and forgets the tooltip owner.
           /// </summary>
           private void HideAllToolTips()
            {
               foreach (DocTab tab in m_left_tabs)
                   HideToolTip(tab);

               foreach (DocTab tab in this.Tabs.Children)
                   HideToolTip(tab);

               foreach (DocTab tab in m_right_tabs)
                   HideToolTip(tab);

               if (timerThumbnail.IsEnabled) timerThumbnail.Stop();
               if (m_ToolTip_Item != null) m_ToolTip_Item = null;
            }

           /// <summary>
           /// Runs once per ShowToolTip, because it stops the timer before hiding.
           /// </summary>
           private void ThumbnailTimerEvent(Object sender, EventArgs e) 
            {
               timerThumbnail.Stop();
               HideAllToolTips();
            }



           //------------------------------- Drag Drop
           private Cursor m_normalCursor;
           /// <summary>
           /// Only one earlier cursor is saved, so a second PushCursor before PopCursor overwrites
           /// it.
           /// </summary>
           private void PushCursor(Cursor newCursor)
            {
               m_normalCursor = this.Cursor;
               this.Cursor = newCursor;
            }

           private void PopCursor()
            {
               this.Cursor = m_normalCursor;
            }

           /// <summary>
           /// True from a successful EnterDragDrop until the drop or a cancel.
           /// </summary>
           private bool m_fInDragDrop = false;
           /// <summary>
           /// A ToolTip reused as a floating marker above the tab where a drop would land.
           /// </summary>
           private ToolTip m_InsertMark;
           /// <summary>
           /// The tab being moved; meaningful only while m_fInDragDrop is set.
           /// </summary>
           private DocTab m_tabDragging = null;

           /// <summary>
           /// Starts a drag only while the left button is down and mouse capture succeeds; the mark
           /// first appears on the left side of the dragged tab itself.
           /// </summary>
           public void EnterDragDrop(DocTab cur_tab)
            {
               // ! Release mouse capture only onMouseUp after handling drag drop !
               if (cur_tab == null)
                   return;
               if (Mouse.LeftButton != MouseButtonState.Pressed)
                   return;

               if (this.CaptureMouse() && IsMouseCaptured)
                {
                   m_tabDragging = cur_tab;
                   m_bInsertLeftSide = true;
                   ShowInsertMark(cur_tab);
                   m_fInDragDrop = true;
                }
            }

           /// <summary>
           /// Clears drag state only; mouse capture and the insert mark are handled by the callers.
           /// </summary>
           private void LeaveDragDrop()
            {
               if ( m_fInDragDrop)
                {
                   m_fInDragDrop = false;
                   m_tabDragging = null;
                }
            }

           /// <summary>
           /// Reorders within the visible panel and tells the handler which document now precedes
           /// the moved one. Example: A B C D, with A dropped on the right side of C: removing A
           /// gives B C D, C is at 1, the right side makes 2, the result is B C A D, and the
           /// handler gets A after C.
           /// </summary>
           private void MoveTab(DocTab src, DocTab trg, bool left_side)
            {
               if (src.Equals(trg))
                   return;
               Tabs.Children.Remove(src);
               int i = 0;
               foreach (UIElement item in Tabs.Children)
                {
                   if (item.Equals(trg))
                       break;
                   i++;
                }
               if (!left_side)
                   i++;
               Tabs.Children.Insert(i, src);

               if (m_handler != null)
                {
                   DocTab prev = null;
                   if (i > 0)
                       prev = Tabs.Children[i - 1] as DocTab;  // can't be the first
                   m_handler.OnDragDropInsertAfter(src.GetItem().Tag, prev == null ? null : prev.GetItem().Tag);
                }
            }

           /// <summary>
           /// Whether the drop goes before (true) or after (false) the mark's target; it also picks
           /// the mark's horizontal offset.
           /// </summary>
           bool m_bInsertLeftSide = true;
           /// <summary>
           /// While dragging with capture, a released left button cancels the drag; otherwise the
           /// pointer position decides the insert mark and the event is consumed.
           /// </summary>
           protected override void OnMouseMove(MouseEventArgs e)
            {
               if (this.IsMouseCaptured && m_fInDragDrop)
                {
                   if (Mouse.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    {
                       ReleaseMouseCapture();
                       HideInsertMark();
                       LeaveDragDrop();
                    }
                   else
                    {
                       bool ok = false;
                       foreach (DocTab doc in Tabs.Children)
                        {
                           Point pnt = Mouse.GetPosition(doc);
                           // Tabs are laid out left to right, so the first tab whose right edge
                           // lies right of the pointer is the one under it, or just after it.
                           if (pnt.X < doc.ActualWidth)
                            {
                               m_bInsertLeftSide = true;
                               ShowInsertMark(doc);
                               ok = true;
                               break;
                            }
                        }
                       // The pointer is past the last visible tab, so the mark goes on that tab's
                       // right side.
                       if (!ok)
                        {
                           m_bInsertLeftSide = false;
                           if (Tabs.Children.Count > 0)
                               ShowInsertMark(Tabs.Children[Tabs.Children.Count - 1] as DocTab);
                        }
                       e.Handled = true;
                       return;
                    }
                }
               base.OnMouseMove(e);
            }

           /// <summary>
           /// A left-button release with capture completes the drag; any other release with capture
           /// cancels it; without capture only the mark is hidden and normal handling continues.
           /// </summary>
           protected override void OnMouseUp(MouseButtonEventArgs e)
            {
               // ! Release mouse capture only onMouseUp after handling drag drop !
               if (e.ChangedButton == MouseButton.Left && IsMouseCaptured)
                {
                   ReleaseMouseCapture();
                   HideInsertMark();

                   if (m_fInDragDrop)
                    {
                       // The drop target is whatever tab the insert mark currently points at.
                       MoveTab(m_tabDragging, m_InsertMark.PlacementTarget as DocTab, m_bInsertLeftSide);
                       LeaveDragDrop();
                    }
                   e.Handled = true;
                   return;
                }
               else
               if (IsMouseCaptured)
                {
                   // Capture is held but another button was released, so the drag is cancelled
                   // without moving anything.
                   ReleaseMouseCapture();
                   HideInsertMark();
                   LeaveDragDrop();
                }
               else
                   HideInsertMark();
               base.OnMouseUp(e);
            }

           /// <summary>
           /// Sets the marker as a transparent, shadowless popup above its target; the -5 offset
           /// centres it on the target's left edge.
           /// </summary>
           private void PrepareInsertMark()
            {
               m_InsertMark = new ToolTip();
               m_InsertMark.Content = this.theGrid.Resources["InsertMark"];
               m_InsertMark.Placement = PlacementMode.Top;
               m_InsertMark.HorizontalOffset = -5;
               m_InsertMark.Background = Brushes.Transparent;
               m_InsertMark.BorderBrush = Brushes.Transparent;
               m_InsertMark.HasDropShadow = false;
            }

           /// <summary>
           /// Left side uses offset -5, right side the target's width minus 5, so the mark
           /// straddles the edge where the tab would go.
           /// </summary>
           private void ShowInsertMark(UIElement e)
            {
               if (m_bInsertLeftSide)
                   m_InsertMark.HorizontalOffset = -5;
               else
                {
                   var v = e as FrameworkElement;
                   if (v != null)
                       m_InsertMark.HorizontalOffset = v.ActualWidth - 5;
                }
               // For the same target, the popup is only reopened if closed; a new target needs
               // close, retarget and reopen so the popup moves.
               if (m_InsertMark.PlacementTarget != null && m_InsertMark.PlacementTarget.Equals(e))
                {
                   if (!m_InsertMark.IsOpen)
                       m_InsertMark.IsOpen = true;
                   return;
                }
               m_InsertMark.IsOpen = false;
               m_InsertMark.PlacementTarget = e;
               m_InsertMark.IsOpen = true;
            }

           private void HideInsertMark()
            {
               m_InsertMark.IsOpen = false;
            }

           private string random_file()
            {
               Random rnd = new Random();
               int count = rnd.Next(2, 30); //2-29 random chars in name
               string file = "";
               for (int i = 0; i < count; i++)
                   file += "abcdefghijklmnopqrstuvwxyz"[rnd.Next(0, 25)];
               file += '.';
               for (int i = 0; i < 3; i++)
                   file += "abcdefghijklmnopqrstuvwxyz"[rnd.Next(0, 25)];
               return file;
            }

           /// <summary>
           /// A wider bar pulls hidden tabs back in and a narrower one pushes visible tabs out to
           /// the right; height-only changes are ignored.
           /// </summary>
           protected void OnSizeChanged(object sender, SizeChangedEventArgs e)
            {
               if (e.WidthChanged)
                {
                   Size ss = e.NewSize;
                   if (ss.Width > e.PreviousSize.Width)
                    {
                       ExtendItems();
                    }
                   else
                    {
                       SupressItems();
                    }
                }
            }

           /// <summary>
           /// Moves trailing visible tabs to the front of the right list until the visible width
           /// fits, possibly emptying the panel. Returns whether any tab moved.
           /// </summary>
           private bool SupressItems()
            {
               bool ok = false;
               double w = calc_cur_visible_tab_width();
               while (w > max_tabbar_width)
                {
                   if (Tabs.Children.Count <= 0)
                       break;
                   DocTab item = Tabs.Children[Tabs.Children.Count - 1] as DocTab;
                   if (item == null)
                       break;
                   Tabs.Children.RemoveAt(Tabs.Children.Count - 1);
                   w -= WidthOf(item);
                   m_right_tabs.Insert(0, item);
                   ok = true;
                }

               if (ok)
                {
                   // Only turns the button on, since tabs were just added to the right list.
                   if (ScrollRight.Visibility != Visibility.Visible)
                       ScrollRight.Visibility = CalcRightScrollEnabled ? Visibility.Visible : Visibility.Hidden;
                }
               return ok;
            }

           /// <summary>
           /// Fills free space from the right list first and turns to the left list only once the
           /// right list is empty. Example: bar 400, visible 250, right 100 and 80: 350 fits, 430
           /// does not, so it returns true with one tab still hidden on the right and the left list
           /// untouched.
           /// </summary>
           private bool ExtendItems()
            {
               bool ok = false;

               double w = calc_cur_visible_tab_width();

               // try to add at last one more tab at the right
               while (m_right_tabs.Count > 0)
                {
                   DocTab item = m_right_tabs[0];
                   if (w + WidthOf(item) > max_tabbar_width)
                       break;
                   m_right_tabs.RemoveAt(0);
                   Tabs.Children.Add(item);
                   w += WidthOf(item);
                   ok = true;
                }

               // While tabs are still hidden on the right, none are pulled back from the left.
               if (m_right_tabs.Count > 0)
                   return ok;

               // try to add at leat one more tab at the left
               while (m_left_tabs.Count > 0)
                {
                   DocTab item = m_left_tabs[m_left_tabs.Count - 1];
                   if (w + WidthOf(item) > max_tabbar_width)
                       break;
                   m_left_tabs.RemoveAt(m_left_tabs.Count - 1);
                   Tabs.Children.Insert(0, item);
                   w += WidthOf(item);
                   ok = true;
                }
               if (ok)
                {
                   ScrollRight.Visibility = CalcRightScrollEnabled ? Visibility.Visible : Visibility.Hidden;
                   ScrollLeft.Visibility = CalcLeftScrollEnabled ? Visibility.Visible : Visibility.Hidden;
                }
               return ok;
            }

           /// <summary>
           /// Supplies the bar's UI Automation peer for accessibility clients.
           /// </summary>
           protected override AutomationPeer OnCreateAutomationPeer()
            {
               return new DocTabBarAutomationPeer(this);
            }



        }
    }

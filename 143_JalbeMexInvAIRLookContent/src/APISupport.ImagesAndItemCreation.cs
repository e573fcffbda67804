/*
 * Reads and replaces ribbon item images through Win32 icon handles, sets where a ribbon panel
 * appears when it floats, and looks up tooltip text in a resource dictionary. Ribbon items are
 * located with GetRibbonItem and GetRibbon; nothing is cached between calls. The nested
 * APIObjectsCreator factory builds ribbon items, tabs, panels, separators and combo boxes, marking
 * each one as API-created through InvControls. ProgressiveTooltipData holds tooltip fields and its
 * own copy of an expanded-image icon handle, which it frees when replaced or finalized.
 * GetRibbonToolTip turns that data into a RibbonToolTip.
 */
using System;
using System.Linq;
using System.Resources;
using System.Reflection;
using System.Windows;
using System.Runtime.InteropServices;

using Autodesk.Windows;
using Autodesk.Ribbon.FlowRibbon;

using JalbeMex;

using System.Windows.Media.Imaging;
using JalbeMex.InvRibbonUIResources;

using JalbeMex.InvAIRLookResources;

namespace JalbeMex.InvAIRLookContent
{ 
    public partial class APISupport
    {

        /// <summary>
        /// This method reads large or small image of RibbonItem, and cast it to be an image handler, last create an icon from this image handler.
        /// </summary>
        /// <param name="strRibbonId">Ribbon Tab Id</param>
        /// <param name="strInternalCmdName">Ribbon Item Internal Command Name</param>
        /// <param name="strTabId">Ribbon Item Tab Id</param>
        /// <param name="strPanelId">Ribbon Item Panel Id</param>
        /// <param name="strParentCmdName">Ribbon Item Parent Command Name</param>
        /// <param name="bLargeImage">If true, get large image; otherwise, get small image</param>
        /// <param name="hIcon">Image handler</param>
        /// <returns>If can find the command item and image, return true; otherwise, return false</returns>
        public bool GetRibbonItemImage(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strParentCmdName, bool bLargeImage, ref IntPtr hIcon)
        {
            // The lookup returns a plain object, and null means that no item matched the given
            // ribbon, tab, panel and parent path, so the method reports failure without touching
            // hIcon.
            object ribbonItem = GetRibbonItem(strRibbonId, strInternalCmdName, strTabId, strPanelId, strParentCmdName);
            if (ribbonItem == null)
                return false;

            // Only a RibbonItem has Image and LargeImage, so any other kind of object that the
            // lookup finds also returns false and leaves hIcon unchanged.
            if (ribbonItem is RibbonItem)
            {
            							RibbonItem item = ribbonItem as RibbonItem;
            							// The image is cast with as, so an image that is not a
            							// BitmapSource reaches the converter as null. The handle
            							// written to hIcon comes from that conversion.
            							if (bLargeImage)
            								hIcon = JalbeMex.Util.InvUtil.GetHIconFromBitmapSource(item.LargeImage as BitmapSource);
            							else
            								hIcon = JalbeMex.Util.InvUtil.GetHIconFromBitmapSource(item.Image as BitmapSource);
            						}
            						else
            							return false;

            // True means the item was found and hIcon was written. It does not prove that the
            // returned handle is non-zero.
            return true;
        }

	/// <summary>
        /// This method reads image of RibbonItem, and sets large or small image of RibbonItem use an icon.
        /// </summary>
        /// <param name="strRibbonId">Ribbon Tab Id</param>
        /// <param name="strInternalCmdName">Ribbon Item Internal Command Name</param>
        /// <param name="strTabId">Ribbon Item Tab Id</param>
        /// <param name="strPanelId">Ribbon Item Panel Id</param>
        /// <param name="strParentCmdName">Ribbon Item Parent Command Name</param>
        /// <param name="bLargeImage">If true, set large image; otherwise, set small image</param>
        /// <param name="hIcon">Input Image handler</param>
        /// <returns>If can find the command item, return true; otherwise, return false</returns>
        public bool SetRibbonItemImage(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strParentCmdName, bool bLargeImage, IntPtr hIcon)
        {
            // The item is resolved by the same path lookup as in GetRibbonItemImage. Null returns
            // false before any image is changed.
            object ribbonItem = GetRibbonItem(strRibbonId, strInternalCmdName, strTabId, strPanelId, strParentCmdName);
            if (ribbonItem == null)
                return false;
	
            if (ribbonItem is RibbonItem)
            {
            							RibbonItem item = ribbonItem as RibbonItem;
            							// bmpSource stays null when hIcon is IntPtr.Zero, so
            							// passing a zero handle clears the chosen image rather
            							// than failing.
            							BitmapSource bmpSource = null;
            							if (hIcon != IntPtr.Zero)
            							{
            								try
            								{
            									// This converter lives in
            									// JalbeMex.InvAIRLookResources.Util, not in the
            									// JalbeMex.Util class used by the getter. If
            									// conversion throws, the method returns false before
            									// assigning anything, so the item keeps its old
            									// image.
            									bmpSource = JalbeMex.InvAIRLookResources.Util.InvUtil.GetBitmapSourceFromHIcon(hIcon);
            								}
            								catch (Exception)
            								{
            									return false;
            								}
            							}
            							// Only the image picked by bLargeImage is replaced; the
            							// other size is left as it was.
            							if (bLargeImage)
            								item.LargeImage = bmpSource;
            							else
            								item.Image = bmpSource;
            						}
            						else
            							return false;
			
            return true;
        }

	/// <summary>
        /// This method sets the floating position of custom ribbon panel
        /// </summary>
        ///<remarks>
        /// The position is used when ribbon panel floats.
        /// </remarks>
        /// <param name="strRibbonId">Ribbon Tab Id</param>
        /// <param name="strTabId">Ribbon Tab Id which contains this ribbon panel</param>
        /// <param name="strPanelId">Ribbon Panel Id</param>
        /// <param name="pos">Point of floating position. X indicates the left position, Y indicates the top position.</param>
        /// <returns>If can find the command item, return true; otherwise, return false</returns>
        public bool SetRibbonPanelFloatingPos(string strRibbonId, string strTabId, string strPanelId, Size pos)
        {
            // Ribbon, tab and panel are looked up in turn. A miss at any level falls through to
            // the final return false.
            InvFlowRibbonControl ribbon = GetRibbon(strRibbonId);
            if (ribbon != null)
            {
                // These are direct casts, not as-casts, so a found object of a different type
                // throws InvalidCastException instead of returning false.
                InvFlowRibbonTab tab = (InvFlowRibbonTab)ribbon.FindTab(strTabId);
                if (tab != null)
                {
                    FlowRibbonPanel panel = (FlowRibbonPanel)tab.FindPanel(strPanelId);
		    if (panel != null)
		    {
			// The Size argument carries a point: Width becomes X (left) and Height becomes Y
			// (top). For example, Size(200, 150) gives Point(200, 150).
			Point pnt = new Point(pos.Width, pos.Height);
			panel.InitialFloatingLocation = pnt;
			return true;
		    }
                }
            }
            return false;
        }

	/// <summary>
        /// This method gets tooltip of InventorCommand or RibbonItem by its InternalName 
        /// </summary>
        /// <param name="strInternalCmdName">Input Ribbon Item Internal Command Name</param>
        /// <param name="strTooltip">Gotten tooltip of this RibbonItem</param>
        /// <returns>If found, return true; otherwise, return false</returns>
        public bool GetCTBTooltip(string strInternalCmdName, ref string strTooltip)
        {
            // Tooltip text comes from the contextual mini toolbar resource dictionary, keyed by
            // the internal command name, and not from the ribbon item itself.
            ResourceDictionary resDic = ResourceModules.ContextualMiniToolbarResources;
            // A null or empty name short-circuits before Contains is called. On every false
            // return, strTooltip keeps whatever the caller passed in.
            if (!string.IsNullOrEmpty(strInternalCmdName) && resDic.Contains(strInternalCmdName))
            {
                // An entry that exists but is not a string fails the as-cast and yields false.
                string strDescription = resDic[strInternalCmdName] as string;
                if (strDescription != null)
                {
                    strTooltip = strDescription;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each factory method flags its result with InvControls.SetIsAPICreated. Most of them also
        /// assign the given Id, either on the item or, for panels, on the panel source.
        /// </summary>
        internal static class APIObjectsCreator
        {
            static void SetupAPICreatedItem(RibbonItem item)
            {
                InvControls.SetIsAPICreated(item, true);
            }
	    /// <summary>
	    /// Tabs and panels are cast explicitly to IInvFlowRibbonItemContainer so that this overload
	    /// is chosen. The separator is cast to RibbonItem to pick the other one.
	    /// </summary>
	    static void SetupAPICreatedItem(IInvFlowRibbonItemContainer container)
            {
                InvControls.SetIsAPICreated(container, true);
            }
            private delegate RibbonItem delegate_CreateRibbonItem();
            /// <summary>
            /// Runs the supplied constructor delegate, then flags the result and sets its Id only
            /// when it is non-null. It returns the base RibbonItem, so callers downcast with as.
            /// </summary>
            static RibbonItem CreateRibbonItem(string Id, delegate_CreateRibbonItem creator)
            {
                RibbonItem item = creator();
                if (item != null)
                {
                    SetupAPICreatedItem(item);
                    item.Id = Id;
                }
                return item;
            }

            public static InvApplicationMenuItem CreateApplicationMenuItem(string Id)
            {
                // MaxDescriptionLines is set without a null check. This works because the delegate
                // always constructs an InvApplicationMenuItem, so the as-cast succeeds.
                InvApplicationMenuItem item = CreateRibbonItem(Id, () => { return new InvApplicationMenuItem(); }) as InvApplicationMenuItem;
                item.MaxDescriptionLines = 3;
                return item;
            }
            public static InvFlowRibbonMenuItem CreateFlowMenuItem(string Id)
            {
                return CreateRibbonItem(Id, () => { return new InvFlowRibbonMenuItem(); }) as InvFlowRibbonMenuItem;
            }
            public static InvFlowRibbonChecklistButton CreateChecklistButton(string Id)
            {
                InvFlowRibbonChecklistButton installedInvFlowRibbonChecklistButton = CreateRibbonItem(Id, () => { return new InvFlowRibbonChecklistButton(); })
                                                                                          as InvFlowRibbonChecklistButton;

                if (installedInvFlowRibbonChecklistButton != null)
                {
                    // The image id is set to the same string as the item Id, which only the
                    // checklist button does.
                    InvControls.SetImageId(installedInvFlowRibbonChecklistButton, Id);
                }
                return installedInvFlowRibbonChecklistButton;
            }
            public static InvFlowRibbonSplitButton CreateSplitButton(string Id)
            {
                InvFlowRibbonSplitButton installedInvFlowRibbonSplitButton = CreateRibbonItem(Id, () => { return new InvFlowRibbonSplitButton(); }) as InvFlowRibbonSplitButton;

                // AutoCollapseToButton is forced off on every split button built here.
                if (installedInvFlowRibbonSplitButton != null)
                    installedInvFlowRibbonSplitButton.AutoCollapseToButton = false;

                return installedInvFlowRibbonSplitButton;
            }
            public static InvFlowRibbonGallery CreateGallery(string Id)
            {
                return CreateRibbonItem(Id, () => { return new InvFlowRibbonGallery(); }) as InvFlowRibbonGallery;
            }
            public static InvFlowRibbonButton CreateButton(string Id)
            {
                return CreateRibbonItem(Id, () => { return new InvFlowRibbonButton(); }) as InvFlowRibbonButton;
            }
            public static InvFlowRibbonCommandItem CreateCommandItem(string Id)
            {
                return CreateRibbonItem(Id, () => { return new InvFlowRibbonCommandItem(); }) as InvFlowRibbonCommandItem;
            }
	    public static InvFlowRibbonSeparator CreateSeparator()
            {
                // A separator gets the API-created flag but no Id.
                InvFlowRibbonSeparator item = new InvFlowRibbonSeparator();
                SetupAPICreatedItem((RibbonItem)item);
                return item;
            }
            public static InvFlowRibbonTab CreateTab(string Id, string ClientId)
            {
                InvFlowRibbonTab item = new InvFlowRibbonTab();
                SetupAPICreatedItem((IInvFlowRibbonItemContainer)item);
                // A tab stores its Id on itself and its client id through InvControls.
                item.Id = Id;
                InvControls.SetClientId(item, ClientId);
                return item;
            }
            public static InvFlowRibbonPanel CreatePanel(string Id, string ClientId)
            {
                InvFlowRibbonPanel item = new InvFlowRibbonPanel();
                SetupAPICreatedItem((IInvFlowRibbonItemContainer)item);
                InvControls.SetClientId(item, ClientId);
                // A panel's Id is stored on a new InvFlowRibbonPanelSource attached as Source, not
                // on the panel object itself.
                InvFlowRibbonPanelSource source = new InvFlowRibbonPanelSource();
                source.Id = Id;
                item.Source = source;
                return item;
            }

            public static InvFlowRibbonComboBox CreateRibbonComboBox(string strRibbonId, bool bIsBuildin, string[] strItems, string strButtonText,
                                           string strInternalCmdName, string strTooltip, string strDescription, int nDropDownWidth)
            {
                InvFlowRibbonComboBox pRibbonComboBox = null;
                // There are two paths. For a built-in command, a new instance of an existing combo
                // box's runtime type is made. Otherwise a new InvFlowRibbonComboBox is filled with
                // one entry per string in strItems.
                if (bIsBuildin)
                {
                    RibbonItem existingItem = null;
                    // Every registered ribbon is searched in turn, stopping at the first one that
                    // knows the command name. The tab and panel ids it reports are not used.
                    foreach (InvFlowRibbonControl ribbon in APISupport.Instance.Ribbons.Values)
                    {
                        if (ribbon != null)
                        {
                            string strFoundedTabId = "";
                            string strFoundedPanelId = "";
                            existingItem =  ribbon.FindRibbonItemById(strInternalCmdName, ref strFoundedTabId, ref strFoundedPanelId);
                            if (existingItem != null)
                                break;
                        }
                    }
                    // The method returns null when no ribbon has the command or when the found
                    // item is not an InvFlowRibbonComboBox.
                    if (existingItem == null || !(existingItem is InvFlowRibbonComboBox))
                        return null;
                    try
                    {
                        // The parameterless constructor of the found object's concrete type is
                        // invoked, so a subclass yields a fresh instance of that subclass. Only
                        // the type is reproduced, not the items or settings. If no public
                        // parameterless constructor exists, GetConstructor returns null and the
                        // NullReferenceException, a SystemException, is caught here.
                        pRibbonComboBox = existingItem.GetType().GetConstructor(Type.EmptyTypes).Invoke(null) as InvFlowRibbonComboBox;
                    }
                    catch (SystemException)
                    {
                        return null;
                    }
                }
                else
                {
                    pRibbonComboBox = new InvFlowRibbonComboBox();
                    // IsUpdating stays true while items are added and the properties below are
                    // set. It is reset to false just before returning.
                    pRibbonComboBox.IsUpdating = true;
                    // Add items to the combobox.
                    foreach (string strItem in strItems)
                    {
                        // Each string becomes one entry whose Name and Text are that string and
                        // whose UID copies the combo box's UID. Entries are appended in array
                        // order.
                        InvFlowRibbonComboBoxItem pRibbonToggleBtn = new InvFlowRibbonComboBoxItem();
                        pRibbonToggleBtn.Name = strItem;
                        pRibbonToggleBtn.Text = strItem;
                        pRibbonToggleBtn.UID = pRibbonComboBox.UID;
                        InvFlowRibbonUtil.InitializeButton(pRibbonToggleBtn, false);

                        // Add item
                        pRibbonComboBox.Items.Add(pRibbonToggleBtn);
                    }
                }
                // Both paths reach this point, so built-in and new combo boxes alike are flagged
                // as API-created.
                SetupAPICreatedItem(pRibbonComboBox);

                pRibbonComboBox.Id = strInternalCmdName;
                pRibbonComboBox.Text = strButtonText;
                pRibbonComboBox.ToolTip = strTooltip;
                pRibbonComboBox.Description = strDescription;

                // Clearing Current leaves the combo box with no selected entry, whatever the path.
                pRibbonComboBox.Current = null;
                // A width of zero or less keeps the default widths. A positive value always sets
                // DropDownWidth and shrinks Width and FlowWidth only when it is narrower. For
                // example, 80 against a Width of 120 sets all three to 80, while 200 against 120
                // changes only DropDownWidth.
                if (nDropDownWidth > 0)
                {
                    pRibbonComboBox.DropDownWidth = nDropDownWidth;
                    if (nDropDownWidth < pRibbonComboBox.Width)
                    {
                        pRibbonComboBox.FlowWidth = nDropDownWidth;
                        pRibbonComboBox.Width = nDropDownWidth;
                    }
                }
                pRibbonComboBox.IsUpdating = false;

                return pRibbonComboBox;
            }
        }

        /// <summary>
        /// Holds the fields of one progressive tooltip and owns a private icon handle for the
        /// expanded image. Callers set the properties and then call GetRibbonToolTip to get a new
        /// RibbonToolTip.
        /// </summary>
        private class ProgressiveTooltipData
        {
            /// <summary>
            /// Destroys an icon and frees any memory the icon occupied.
            /// </summary>
            /// <param name="handle"></param>
            /// <returns>returns true if the function succeeds.</returns>
            [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
            public extern static bool DestroyIcon(IntPtr handle);

            /// <summary>
            /// Copies the specified icon from another process to the current process
            /// </summary>
            /// <param name="handle">Handle to the icon</param>
            /// <returns>returns the duplicated handle if the function succeeds.</returns>
            [DllImport("user32.dll", EntryPoint = "CopyIcon")]
            public extern static IntPtr CopyIcon(IntPtr handle);

            /// <summary>
            /// This is the owned icon handle, where IntPtr.Zero means none is held. It is destroyed
            /// when replaced in the setter and in the finalizer.
            /// </summary>
            IntPtr mExpandedImangeHandler = IntPtr.Zero;
            /// <summary>
            /// An icon handle is unmanaged, so the garbage collector cannot free it. The class has
            /// no Dispose, so release waits for finalization.
            /// </summary>
            ~ProgressiveTooltipData()
            {
                if (mExpandedImangeHandler != IntPtr.Zero)
                {
                    // must free icon handler by user.
                    DestroyIcon(mExpandedImangeHandler);
                    mExpandedImangeHandler = IntPtr.Zero;
                }
            }

            public string ID { get; set; }
            public string Title { get; set; }
            public string Content { get; set; }
            public string Shortcut { get; set; }
            public string ExpandedContent { get; set; }
            public bool IsProgressive { get; set; }
            public string ExpandedImageUri { get; set; }
            public string VideoUri { get; set; }
            public IntPtr ExpandedImageHandler
            {
                get
                {
                    // Each read returns a new copy of the stored icon. The caller owns that copy
                    // and must destroy it, as GetRibbonToolTip does.
                    if (mExpandedImangeHandler != IntPtr.Zero)
                    {
                        // return the copy of expanded image handler, and let RibbonToolTip destory icon handler.
                        return CopyIcon(mExpandedImangeHandler);
                    }
                    else if (!string.IsNullOrEmpty(ExpandedImageUri))
                    {
                        try
                        {
                            System.Uri uri = new Uri(ExpandedImageUri, UriKind.RelativeOrAbsolute);
                            System.Windows.Media.Imaging.BitmapImage btmImage = new System.Windows.Media.Imaging.BitmapImage(uri);

                            return JalbeMex.Util.InvUtil.GetHIconFromBitmapSource(btmImage);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    return IntPtr.Zero;
                }
                set
                {
                    // The previously held icon is destroyed before the new one is stored, so
                    // repeated sets do not accumulate handles.
                    if (mExpandedImangeHandler != IntPtr.Zero)
                    {
                        // must free icon handler by user.
                        DestroyIcon(mExpandedImangeHandler);
                        mExpandedImangeHandler = IntPtr.Zero;
                    }
                    // keep the copy of ExpandedImageHandler.
                    mExpandedImangeHandler = CopyIcon(value);
                }
            }

            public RibbonToolTip GetRibbonToolTip()
            {
                RibbonToolTip tooltip = new RibbonToolTip();
                // The handle read here is a copy or a freshly converted icon. The finally block
                // destroys it whether or not the conversion back to an image succeeds.
                IntPtr hExpandedImage = ExpandedImageHandler;
                if (hExpandedImage != IntPtr.Zero)
                {
                    try
                    {
                        System.Windows.Media.ImageSource imgScr = JalbeMex.InvAIRLookResources.Util.InvUtil.GetBitmapSourceFromHIcon(hExpandedImage);
                        tooltip.ExpandedImage = imgScr;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        DestroyIcon(hExpandedImage);
                    }
                }
                else if (!string.IsNullOrEmpty(ExpandedImageUri))
                {
                    // This branch runs only when the getter produced no handle, meaning there is
                    // no stored icon and its own load of the URI failed. It then tries the URI
                    // once more, directly as a BitmapImage, and ignores any failure.
                    try
                    {
                        System.Uri uri = new Uri(ExpandedImageUri, UriKind.RelativeOrAbsolute);
                        System.Windows.Media.ImageSource imgScr = new System.Windows.Media.Imaging.BitmapImage(uri);
                        tooltip.ExpandedImage = imgScr;

                    }
                    catch (Exception)
                    {
                    }
                }
                // Each text field is copied only when non-empty, so empty fields leave the
                // tooltip's defaults in place.
                if (!string.IsNullOrEmpty(Title))
                {
                    tooltip.Title = Title;
                }
                if (!string.IsNullOrEmpty(Content))
                {
                    // An existing TextBlock in Content is reused. Otherwise a new one is created
                    // and installed, and the text is written to it.
                    System.Windows.Controls.TextBlock addText = tooltip.Content as System.Windows.Controls.TextBlock;
                    if (addText == null)
                    {
                        addText = new System.Windows.Controls.TextBlock();
                        tooltip.Content = addText;
                    }
                    addText.Text = Content;
                }
                if (!string.IsNullOrEmpty(Shortcut))
                {
                    tooltip.Shortcut = Shortcut;
                }
                if (!string.IsNullOrEmpty(ExpandedContent))
                {
                    // construct expanded content structure.
                    System.Windows.Controls.StackPanel expandedContent = tooltip.ExpandedContent as System.Windows.Controls.StackPanel;
                    // The expanded content is a StackPanel holding one TextBlock. Text is written
                    // only when the panel has exactly one child and that child is a TextBlock, so
                    // any other existing layout is left unchanged.
                    if (expandedContent == null)
                    {
                        expandedContent = new System.Windows.Controls.StackPanel();

                        System.Windows.Controls.TextBlock expandedTextBlock = new System.Windows.Controls.TextBlock();

                        expandedContent.Children.Add(expandedTextBlock);
                        tooltip.ExpandedContent = expandedContent;
                    }
                    System.Windows.Controls.UIElementCollection addStackPanelElementCollection = expandedContent.Children;
                    if (addStackPanelElementCollection != null && addStackPanelElementCollection.Count == 1)
                    {
                        System.Windows.Controls.TextBlock addStackPanelExpandedBlock = addStackPanelElementCollection[0] as System.Windows.Controls.TextBlock;
                        if (addStackPanelExpandedBlock != null)
                        {
                            addStackPanelExpandedBlock.Text = ExpandedContent;
                        }

                    }
                }

                // IsProgressive is copied every time, unlike the string fields, which are copied
                // only when non-empty.
                tooltip.IsProgressive = IsProgressive;
                if (!string.IsNullOrEmpty(VideoUri))
                {
                    // The video URI is built outside any try block, so a malformed string throws
                    // out of GetRibbonToolTip, whereas image URI failures are swallowed.
                    System.Uri uri = new Uri(VideoUri, UriKind.RelativeOrAbsolute);
                    tooltip.ExpandedVideo = uri;

                }

                return tooltip;
            }
        }
    }
}

namespace JalbeMex.InvAIRLookResources
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Interop;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using Autodesk.Windows;
	using Autodesk.Ribbon.FlowRibbon;
	using FlowRibbon = Autodesk.Ribbon.FlowRibbon;

	public class InvFlowRibbonUtil
	{
		private static StreamWriter m_StreamWriter = null;
		private static bool s_bOutputCommandTable = false;

		private static RibbonItem mItemToShowProgressiveToolTip = null;
		private static InvInternalCmdHandler mCommandHandler = null;
		private static Nullable<bool> bIsLT = null;
		private static Nullable<bool> bIsAssemblyAvailable = null;
		private static Nullable<bool> bIsDrawingAvailable = null;
		private static Nullable<bool> bHavePrimaryAddin = null;

		public static string s_CurrentRibbon;
		public static string s_CurrentTab;
		public static string s_CurrentPanel;

		private static bool s_bInListButton = false;


		public static void OutputTable(bool outputTitles, bool outputForDoc)
		{
			FileInfo flInfo = null;
			try
			{
				// create file in temp directory
				string fileName = Environment.GetEnvironmentVariable("TEMP");
				// With no TEMP variable the file goes to the root of drive C.
				if (fileName == null || fileName.Length == 0)
					fileName = "C:";
				fileName += "\\InventorRibbonData.txt";

				flInfo = new FileInfo(fileName);

				// CreateText overwrites any earlier table; if the file cannot be created the
				// export is abandoned and no writer is opened.
				m_StreamWriter = flInfo.CreateText();

			}
			catch (Exception )
			{
				return;
			}


			// we will now create the table for the ribbons ..


			IEnumerable<FlowRibbon.FlowRibbonControl> ribbonControls = FlowRibbon.FlowRibbonControl.Ribbons();
			foreach (FlowRibbon.FlowRibbonControl ribbon in ribbonControls)
			{

				// Only InvFlowRibbonControl ribbons have rows written; other ribbon types are
				// skipped.
				if (ribbon is InvFlowRibbonControl)
				{
					OutputTable((InvFlowRibbonControl)ribbon, outputTitles, outputForDoc);
				}
			}

			OutputTableAppMenu(outputTitles, outputForDoc);

			// The writer is closed only on this path; an exception thrown by the export methods
			// leaves the file open.
			m_StreamWriter.Close();
		}



		public static void OutputTable(InvFlowRibbonControl control, bool outputTitles, bool outputForDoc)
		{
			s_CurrentRibbon = control.Id;
			if (outputTitles)
				m_StreamWriter.WriteLine("\n\n\n===========  Ribbon : " + s_CurrentRibbon);

			// process tabs
			foreach (RibbonTab tab in control.Tabs)
			{
				s_CurrentTab = tab.Title;
				if (outputTitles)
					m_StreamWriter.WriteLine("===> Tab: " + s_CurrentTab);

				// process panels
				foreach (RibbonPanel panel in tab.Panels)
				{
					RibbonPanelSource panelSource = panel.Source;
					RibbonItemCollection items = panelSource.Items;

					s_CurrentPanel = panelSource.Title;

					string header = "";
					if (outputTitles)
					{
						m_StreamWriter.WriteLine("   -->Panel: " + s_CurrentPanel);
						header += "     ";
					}

					// Every row starts with ribbon, tab and panel, comma separated; with titles it
					// is indented by five spaces under the panel heading.
					header += s_CurrentRibbon + ", " +
								s_CurrentTab + ", " +
								s_CurrentPanel + ", ";

					OutputTableItems(items, header, outputForDoc);
				}
			}

		}




		public static void OutputTableItems(RibbonItemCollection items, string header, bool outputForDoc)
		{
			foreach (RibbonItem item in items)
			{
				if (item is RibbonRowPanel)
				{
					RibbonRowPanel panel = (RibbonRowPanel)item;
					RibbonItemCollection panelItems = panel.Items;

					OutputTableItems(panelItems, header, outputForDoc);
				}
				else
				{
					OutputTableItem(item, header, outputForDoc);
				}
			}

		}

		// check if command has a enry in the tool-tip resource dll
		// we don't currenlty support item-level tooltips, but we could if we wanted to
		// so, check, and if the command is in the tech-pub dll, output this as an
		// item-level tooltip..
		private static bool HasTechPubToolTip(RibbonItem item)
		{
			// a normal button just has its command name as the Id
			string strCommandName = item.Id;
			// A wrapper command counts as documented when either the command it wraps or the
			// wrapper itself has a tooltip resource.
			if (!string.IsNullOrEmpty(strCommandName) && strCommandName.EndsWith("WrapperCmd"))
			{
				// a wrapped button the Id will be the name of the wrapper command
				// so first find the name of the command we wrap..
				string strWrappedCommand = "";
				MessageDispatcher.GetWrappedCommandName(strCommandName, ref strWrappedCommand);
				if (!string.IsNullOrEmpty(strWrappedCommand))
				{
					if (Module.ToolTipResources.Contains(strWrappedCommand))
						return true;
				}
			}

			// and then check with this command name..
			return Module.ToolTipResources.Contains(strCommandName);
		}


		public static void OutputTableItem(RibbonItem item, string header, bool outputForDoc)
		{
			string id = item.Id;
			if (id != null)
			{
				string toolTip = item.Text;

				if (toolTip != null)
				{
					// remove newlines so table output won't be messed up
					toolTip = toolTip.Replace('\r', ' ');
				}
				else
				{
					toolTip = "{null}";
				}

				int commandId = 0;
				MessageDispatcher.GetCommandId(id, ref commandId);

				object obj = Module.Resources[id];
				string iconString = (string)obj;

				if (iconString == null)
				{
					iconString = "Error_MissingInternalCommandName";
				}
				else
				{
					BitmapSource img = Image(item, false);
					if (img == null)
						iconString += ": Error_MissingIcon";
				}

				string strWrappedCommandName = "";
				MessageDispatcher.GetWrappedCommandName(id, ref strWrappedCommandName);
				// A command that reports itself as its own wrapped command gets an empty wrapped
				// column.
				if (id == strWrappedCommandName)
				{
					strWrappedCommandName = "";
				}

				string strToolTipInfo = "";
				// Wrapper commands are always reported as having no ribbon tooltip, even when one
				// is set.
				if (item.ToolTip == null || (!string.IsNullOrEmpty(item.Id) && item.Id.EndsWith("WrapperCmd")))
				{
					strToolTipInfo += ", NoRibbonToolTip, ";
				}
				else
				{
					strToolTipInfo += ", HasRibbonToolTip, ";
				}
				if (HasTechPubToolTip(item))
				{
					strToolTipInfo += "HasTechPubToolTip";
				}
				else
				{
					strToolTipInfo += "NoTechPubToolTip";
				}

				// The documentation format leaves out the command id and icon columns.
				if (outputForDoc)
				{
					m_StreamWriter.WriteLine(header + id + ", "
					+ strWrappedCommandName + ", "
					+ s_bInListButton + ", "
					+ toolTip + strToolTipInfo);
				}
				else
				{
					m_StreamWriter.WriteLine(header + id + ", "
					+ strWrappedCommandName + ", "
					+ commandId + ", "
					+ iconString + ", "
					+ s_bInListButton + ", "
					+ toolTip + strToolTipInfo);
				}
			}
			if (item is RibbonListButton)
			{
				RibbonListButton list = (RibbonListButton)item;
				// Children are written with the in-list flag set to true, then it is reset; the
				// list button itself was already written with the flag false.
				s_bInListButton = true;
				foreach (RibbonItem li in list.Items)
				{
					OutputTableItem(li, header, outputForDoc);
				}

				s_bInListButton = false;
			}

		}


		private static void OutputTableAppMenu(bool outputTitles, bool outputForDoc)
		{
			if (outputTitles)
				m_StreamWriter.WriteLine("\n\n\n===========  App Menu ");

			ApplicationMenu appMenu = Autodesk.Windows.ComponentManager.ApplicationMenu;
			if (appMenu == null || appMenu.MenuContent == null)
			{
				m_StreamWriter.WriteLine("Warning ! NULL App Menu object!");

				return;
			}

			foreach (RibbonItem item in appMenu.MenuContent.Items)
			{
				if (item is ApplicationMenuItem)
				{
					ApplicationMenuItem amiItem = item as ApplicationMenuItem;

					if (null != amiItem)
					{
						// debug icon
						string s = amiItem.LargeImage.ToString();
						// The icon name is cut down to the part after the last backslash, or the
						// last slash when there is no backslash.
						if (s != null)
						{
							int n = s.LastIndexOf('\\');
							if (n == -1)
								n = s.LastIndexOf('/');

							if (n != -1)
								s = s.Substring(n + 1);
						}

						if (outputForDoc)
						{
							// In documentation mode top-level entries without a UID are not
							// written, but their submenus still are.
							if (amiItem.UID != null && amiItem.UID.Length > 0)
							{
								// Using text for page names because technical publications and others would lose track of the command name because
								// it is not visible in the hypertext link.
								m_StreamWriter.WriteLine("AppMenu,," + amiItem.Text.Replace('\r', ' ') + "," + amiItem.UID
													 + ",False," + amiItem.Text.Replace('\r', ' '));
							}
						}
						else
						{
							// Using text for page names because technical publications and others would lose track of the command name because
							// it is not visible in the hypertext link.
							m_StreamWriter.WriteLine("AppMenu,," + amiItem.Text.Replace('\r', ' ') + "," + amiItem.UID + ",0," + s.ToString()
												 + ",False," + amiItem.Text.Replace('\r', ' '));
						}

						if (amiItem.Items != null) // submenu
						{
							foreach (RibbonItem itemSub in amiItem.Items)
							{
								if (itemSub is ApplicationMenuItem)
								{
									ApplicationMenuItem amiSub = itemSub as ApplicationMenuItem;
									if (null != amiSub)
									{
										// debug icon
										s = amiItem.LargeImage.ToString();
										if (s != null)
										{
											int n = s.LastIndexOf('\\');
											if (n == -1)
												n = s.LastIndexOf('/');

											if (n != -1)
												s = s.Substring(n + 1);
										}

										if (outputForDoc)
										{
											// Using text for page names because technical publications and others would lose track of the command name because
											// it is not visible in the hypertext link.
											m_StreamWriter.WriteLine("AppMenu,," + amiItem.Text.Replace('\r', ' ') + "," + amiSub.UID
																+ ",True," + amiSub.Text.Replace('\r', ' '));
										}
										else
										{
											// Using text for page names because technical publications and others would lose track of the command name because
											// it is not visible in the hypertext link.
											m_StreamWriter.WriteLine("AppMenu,," + amiItem.Text.Replace('\r', ' ') + "," + amiSub.UID + ",0," + s
																+ ",True," + amiSub.Text.Replace('\r', ' '));
										}
									}
								}
							}
						}
					}
				}
			}
		}


		public static bool OutputCommandTable()
		{
			return s_bOutputCommandTable;
		}

		public static void InitializeButton(RibbonItem button, bool makeLargeImage = false)
		{
			// RibbonSeparators don't support images, ignore them
			if (button is RibbonSeparator)
				return;

			string sCommandId = button.Id;
			ImageSource imageSource = button.Image;

			// Debug output Command Table
			if (null != sCommandId)
			{
				if (s_bOutputCommandTable)
				{
					string toolTip = button.Text;
					string header = s_CurrentRibbon + ", " + s_CurrentTab + ", " + s_CurrentPanel + ", ";
					bool inListButton = s_bInListButton;
					string sExpandedTip = "";
					if (null != button.ToolTip)
						sExpandedTip = button.ToolTip.ToString();

					if (toolTip != null)
					{
						// remove newlines so table output won't be messed up
						toolTip = toolTip.Replace('\r', ' ');
						// The expanded tip is left blank when it only repeats the item text.
						if (toolTip == sExpandedTip)
							sExpandedTip = "";
					}
					else
					{
						toolTip = "{null}";
					}

					string iconString = GetImageId(button);

					if (iconString == null)
					{
						iconString = "Error_MissingInternalCommandName";
					}
					else
					{
						BitmapSource img = Image(button, false);
						if (img == null)
							iconString += ": Error_MissingIcon";
					}

					System.Diagnostics.Trace.WriteLine("  ;" + header
					+ sCommandId + ", "
					+ iconString + ", "
					+ inListButton + ", "
					+ toolTip + ", "
					+ sExpandedTip);

				}


				// Initialize Image if not already set and this was not a ListButton
				if (imageSource == null && !(button is RibbonListButton))
				{
					// if this command's icon is in the dll, then set to this icon
					BitmapSource bitmapSource = Image(button, false);
					if (null == bitmapSource)
					{
						// else use the default error icon..
						bitmapSource = ErrorImage(false);
						// The tooltip names the command and its resource entry so the missing icon
						// can be identified in the running ribbon.
						button.ToolTip = sCommandId + ",  Missing icon=" + (string)Module.Resources[sCommandId];
					}
					button.Image = bitmapSource;

					// The large image is filled only when the item has none, so a large image
					// already set is kept.
					if (button.LargeImage == null)
					{
						bitmapSource = Image(button, true);
						if (null == bitmapSource)
						{
							bitmapSource = ErrorImage(true);
						}
						button.LargeImage = bitmapSource;
					}
				}
			}


			if (button is RibbonListButton)
			{
				RibbonListButton list = (RibbonListButton)button;
				if (button.Image == null)
				{
					// A synchronized list button takes its images from the first child in the loop
					// below, so it loads its own only when not synchronized.
					if (!list.IsSynchronizedWithCurrentItem)
					{
						list.Image = (BitmapSource)Image(list, false);
						list.LargeImage = (BitmapSource)Image(list, true);
					}
				}

				// Only the first non-separator, non-container child is eligible; with
				// IsSynchronizedWithCurrentItem the list button takes that child's images, and its
				// text and tooltip when those are empty.
				bool makeFirstLarge = true;
				// Kept true while the children are initialized so their command-table lines report
				// that they sit inside a list button; reset after the loop.
				s_bInListButton = true;
				foreach (RibbonItem ribbonListItem in list.Items)
				{
					if (!IsSeparator(ribbonListItem) && !(ribbonListItem is IInvFlowRibbonItemContainer))
					{
						InitializeButton(ribbonListItem, true);
						if (makeFirstLarge)
						{
							makeFirstLarge = false; //Only do this once
							if (list.IsSynchronizedWithCurrentItem)
							{
								button.Image = ribbonListItem.Image;
								button.LargeImage = ribbonListItem.LargeImage;
								if (string.IsNullOrEmpty(button.Text))
									button.Text = ribbonListItem.Text;
								if (button.ToolTip == null)
									button.ToolTip = ribbonListItem.ToolTip; // use tooltip of first submenu item as well as image..
							}
						}
					}

				}

				// install event handler to do RibbonListButton image sync..
				list.DropDownOpened += listButton_DropDownOpened;
				list.DropDownClosed += listButton_DropDownClosed;

				s_bInListButton = false;
			}

			if (button is FlowRibbonCombo)
			{
				FlowRibbonCombo combo = (FlowRibbonCombo)button;

				// A negative FlowWidth keeps the combo's existing width.
				if (combo.FlowWidth >= 0)
					combo.Width = combo.FlowWidth;
			}

			// special case lists that contain InvFlowRibbonCommandItems, these may not have Images
			if (button is Autodesk.Windows.RibbonList)
			{
				Autodesk.Windows.RibbonList list = (Autodesk.Windows.RibbonList)button;
				foreach (Object obj in list.Items)
				{
					if (obj is InvFlowRibbonCommandItem)
					{
						InvFlowRibbonCommandItem item = (InvFlowRibbonCommandItem)obj;
						if (item.Image == null)
						{
							BitmapSource source = Image(item, false);
							item.Image = source;

							source = Image(item, true);
							item.LargeImage = source;
						}
					}
				}
			}
		}


		public static void InitializeImage(InvFlowRibbonMenuItem item)
		{
			if (InvControls.GetImageId(item) != null)
			{
				// load icons for menu items
				string imageUriPath = InvFlowRibbonUtil.BuildFileIconName(InvControls.GetImageId(item), false);
				Uri uri = new Uri(imageUriPath, UriKind.Absolute);
				BitmapImage bitmapImage = new BitmapImage(uri);

				item.Image = bitmapImage;
			}

			// recurse!
			foreach (RibbonItem ri in item.Items)
			{
				if (ri is InvFlowRibbonMenuItem)
				{
					InitializeImage((InvFlowRibbonMenuItem)ri);
				}
			}
		}

		public static void InitializeKeyTips(RibbonItemCollection items)
		{
			foreach (RibbonItem item in items)
			{
				// Key tips already set are kept; only empty ones are generated from the first two
				// characters of the item text.
				if (item != null && string.IsNullOrEmpty(item.KeyTip))
				{
					item.KeyTip = GenerateKeyTip(item.Text, 2);
				}
			}
		}

		public static void InitializeKeyTips(Collection<RibbonTab> tabs)
		{
			foreach (RibbonTab tab in tabs)
			{
				if (tab != null && string.IsNullOrEmpty(tab.KeyTip))
				{
					// Tab key tips use one character of the title.
					tab.KeyTip = GenerateKeyTip(tab.Title, 1);
				}
			}
		}

		private static string GenerateKeyTip(string text, int chars)
		{
			string keyTip = string.Empty;

			// Returns an empty key tip for null or empty text or text shorter than chars; for
			// example "Sketch" with 2 gives "SK" and with 1 gives "S".
			if (!string.IsNullOrEmpty(text) && (chars >= 0) && (chars <= text.Length))
			{
				keyTip = text.Substring(0, chars);
				keyTip = keyTip.ToUpper();
			}

			return keyTip;
		}

		public static bool IsInternalItem(string strInternalCommandName)
		{
			string iconString = (string)Module.Resources[strInternalCommandName];
			return (iconString != null);
		}



		public static BitmapSource Image(RibbonItem item, bool large)
		{
			string filename = IconFileName(item, large, ImageState.Normal);
			if (filename != null)
			{
				return (Image(filename));
			}
			return null;
		}

		public static BitmapSource Image(RibbonItem item, bool bLarge, ImageState imgState)
		{
			string filename = IconFileName(item, bLarge, imgState);
			if (null != filename)
			{
				return (Image(filename));
			}
			return null;
		}

		public static BitmapSource Image(string commandId, bool bLarge)
		{
			BitmapSource bitmap = null;
			if (IsImageAvailable(commandId))
			{
				object obj = Module.Resources[commandId];
				string iconString = (string)obj;

				// Initialize Image
				string filename = IconFileName(iconString, bLarge, ImageState.Normal);
				if (null != filename)
					bitmap = Image(filename);
			}

			if (null == bitmap)
			{
				// Used when no resource entry exists or its icon failed to load.
				bitmap = APIRibbonItemImages.GetCachedRibbonImages(commandId, bLarge);
			}

			return (bitmap);
		}


		public static bool IsImageAvailable(string commandId)
		{
			return (Module.Resources.Contains(commandId));
		}

		public static BitmapSource ErrorImage(bool bLarge)
		{
			return Image("Error_MissingIcon", bLarge);
		}

		public static string IconFileName(RibbonItem item, bool large, ImageState imgState)
		{
			return IconFileName(GetImageId(item), large, imgState);
		}

		private static string IconFileName(string imageId, bool large, ImageState imgState)
		{
			// An item with no image id resolves to the error icon name, so a path is still built.
			if (imageId == null)
			{
				imageId = "Error_MissingInternalCommandName";
			}

			switch (imgState)
			{
				case ImageState.Pressed:
					imageId += "_Pressed";
					break;

				case ImageState.Normal:
					break;
			}

			return BuildFileIconName(imageId, large);
		}

		/// <summary>
		/// Builds a pack URI ending in the size suffix; for example "Line" large gives
		/// ".../Resources/Icons/Line_32x32.ico", or the ColorIcons folder when color icons are
		/// enabled.
		/// </summary>
		public static string BuildFileIconName(string fileName, bool large)
		{
			// reutrn fully-qualified path of file in our dll..
			string s = GetIconPath();
			s += fileName;
			if (large)
				s += "_32x32.ico";
			else
				s += "_16x16.ico";

			return (s);
		}

		public static string BuildFileIconName(string fileNameWithExt)
		{
			string s = GetIconPath();
			s += fileNameWithExt;
			return (s);
		}
		public static string GetIconPath()
		{
			string iconPath = null;

			if (InvFlowRibbonControl.UseColorIcons())
			{
				iconPath = "pack://application:,,,/InvAIRLookColorImages;component/Resources/ColorIcons/";
			}
			else
			{
				iconPath = "pack://application:,,,/InvAIRLookImages;component/Resources/Icons/";
			}
			return iconPath;
		}

		public static BitmapSource Image(string fileFullPath)
		{
			try
			{
				Uri uri = new Uri(fileFullPath, UriKind.Absolute);
				BitmapImage bmp = new BitmapImage();
				bmp.BeginInit();
				// OnLoad reads the image completely during EndInit, so a missing resource throws
				// here and is caught, making null mean "no icon".
				bmp.CacheOption = BitmapCacheOption.OnLoad;
				bmp.UriSource = uri;
				bmp.EndInit();
				return (bmp);
			}
			catch (Exception e)
			{
				Trace.WriteLine("Bad Image: " + fileFullPath + ":" + e.Message);
			}

			return (null);
		}



		public static void InitButtons(InvFlowRibbonControl control)
		{
			s_CurrentRibbon = control.Id;

			if (s_bOutputCommandTable)
				System.Diagnostics.Trace.WriteLine("\n\n\n===========  Ribbon : " + s_CurrentRibbon);

			// process tabs
			InitializeKeyTips(control.Tabs);

			foreach (RibbonTab tab in control.Tabs)
			{
				if (s_bOutputCommandTable)
					s_CurrentTab = tab.Title;

				// process panels
				foreach (RibbonPanel panel in tab.Panels)
				{
					RibbonPanelSource panelSource = panel.Source;
					RibbonItemCollection items = null;
					// Flow panel sources are walked through OriginalItems, their full item list,
					// rather than Items.
					if (panelSource is FlowRibbon.FlowRibbonPanelSource)
						items = ((FlowRibbon.FlowRibbonPanelSource)panelSource).OriginalItems;
					else
						items = panelSource.Items;

					if (s_bOutputCommandTable)
						s_CurrentPanel = panelSource.Title;

					InitButtonsItems(items);

					// Called for every panel, including those without a collapse image; the else
					// branch there reflows visible empty panels.
					SetupPanelCollapseImage(control, panel as FlowRibbon.FlowRibbonPanel);
				}
			}
		}

		/// <summary>
		/// An explicit image id from InvControls takes precedence; otherwise the item Id is looked
		/// up in Module.Resources, which gives null when there is no entry.
		/// </summary>
		private static string GetImageId(RibbonItem item)
		{
			if (item != null)
			{
				string imageId = InvControls.GetImageId(item);
				if (!string.IsNullOrEmpty(imageId))
					return imageId;
				else
					return (string)Module.Resources[item.Id];
			}
			return null;
		}

		private static void InitButtonsItems(RibbonItemCollection items)
		{
			InitializeKeyTips(items);

			foreach (RibbonItem item in items)
			{
				if (item is RibbonRowPanel)
				{
					RibbonRowPanel panel = (RibbonRowPanel)item;
					RibbonItemCollection panelItems = panel.Items;

					InitButtonsItems(panelItems);
				}
				else
				{
					// ToolTips with zero length create a empty ToolTipBorder when ToolTip is opened
					// This causes a visual issue so we avoid settin ZeroLength ToolTips until a fix is done
					// in the DLL for Ids/tooltips

					if (item.ToolTip != null && item.ToolTip is string && ((string)item.ToolTip).Length == 0)
					{
						item.ToolTip = null;
					}
					InitializeButton(item, false);
				}
			}
		}


		public static void ReLoadButtonImages()
		{
			IEnumerable<FlowRibbon.FlowRibbonControl> ribbonControls = FlowRibbon.FlowRibbonControl.Ribbons();
			// Only InvFlowRibbonControl ribbons are reloaded; other ribbon types are skipped,
			// as in OutputTable.
			foreach (FlowRibbon.FlowRibbonControl ribbon in ribbonControls)
			{
				if (ribbon is InvFlowRibbonControl)
					ReLoadButtonImages((InvFlowRibbonControl)ribbon);
			}
		}

		private static void ReLoadButtonImages(InvFlowRibbonControl control)
		{
			// process tabs
			foreach (RibbonTab tab in control.Tabs)
			{
				// The tab with this exact title is skipped, so its buttons keep the images they
				// already have.
				if (tab.Title != "Add-Ins")
				{
					// process panels
					foreach (RibbonPanel panel in tab.Panels)
					{
						RibbonPanelSource panelSource = panel.Source;
						RibbonItemCollection items = panelSource.Items;

						ReLoadButtonImages(items);

						SetupPanelCollapseImage(control, panel as FlowRibbon.FlowRibbonPanel);
					}
				}
			}
		}

		public static void ReLoadButtonImages(RibbonItemCollection items)
		{
			foreach (RibbonItem item in items)
			{
				if (item is RibbonRowPanel)
				{
					RibbonRowPanel panel = (RibbonRowPanel)item;
					RibbonItemCollection panelItems = panel.Items;

					ReLoadButtonImages(panelItems);
				}
				else
				{
					ReLoadButtonImage(item);
				}
			}
		}

		private static void SetupPanelCollapseImage(InvFlowRibbonControl ctrl, Autodesk.Ribbon.FlowRibbon.FlowRibbonPanel panel)
		{
			if (null != panel && !string.IsNullOrEmpty(panel.CollapseImageFileName))
			{
				BitmapSource bs = Image(BuildFileIconName(panel.CollapseImageFileName));

				if (null != bs)
				{
					panel.CollapsedPanelImage = bs;
				}
			}
			else
			{
				// Reached also when panel is null, because the null check is part of the first
				// condition; a visible panel with no items is reflowed.
				if (null != panel && panel.IsVisible && panel.Source.Items.Count == 0)
				{
					ctrl.ReflowPanel(panel);
				}
			}
		}

		public static void ReLoadButtonImage(RibbonItem item)
		{
			// must reset icon for Button!
			ReLoadButtonImage(item, item.Id);
		}

		public static void ReLoadButtonImage(RibbonItem item, string uid)
		{
			ImageSource imgSrc = item.Image;
			// check if a Bitmap set, and this was not set to one of our names Icons.
			// this will be used when a host supplied the bitmap instead of a dll image
			if (uid != null && !(imgSrc is InteropBitmap))
			{
				// because we have two images, for 16 and 32 workspace settings, we don't want
				// to lose that state and just replace with 32  just because it is "large"

				string imageId = GetImageId(item);

				BitmapSource smallImage = null;
				BitmapSource bigImage = null;
				// An item with an image id loads its icons by that id; otherwise the uid is used,
				// which can fall back to the cached API ribbon images.
				if (imageId != null)
				{
					smallImage = Image(item, false);
					bigImage = Image(item, true);
				}
				else
				{
					smallImage = Image(uid, false);
					bigImage = Image(uid, true);
				}
				// Each size is assigned only when it loaded, so a failed lookup keeps the item's
				// existing small or large image instead of clearing it.
				if (null != smallImage)
				{
					item.Image = smallImage;
				}
				if (null != bigImage)
				{
					item.LargeImage = bigImage;
				}
			}


			// recurse and handle list buttons...
			if (item is RibbonListButton)
			{
				RibbonListButton list = (RibbonListButton)item as RibbonListButton;

				bool makeFirstLarge = true;
				foreach (RibbonItem ribbonListItem in list.Items)
				{
					ReLoadButtonImage(ribbonListItem);
					if (makeFirstLarge)
					{
						makeFirstLarge = false; //Only do this once
						// A synchronized list button shows its first item's images, so after
						// reloading that child the parent copies its images again.
						if (list.IsSynchronizedWithCurrentItem)
						{
							item.Image = ribbonListItem.Image;
							item.LargeImage = ribbonListItem.LargeImage;
						}
					}
				}
			}

			if (item is RibbonMenuItem)
			{
				RibbonMenuItem menu = item as RibbonMenuItem;

				foreach (RibbonItem ribbonMenuItem in menu.Items)
				{
					ReLoadButtonImage(ribbonMenuItem);
				}
			}

			if (item is RibbonGallery)
			{
				RibbonGallery gallery = item as RibbonGallery;

				foreach (RibbonItem ribbonGalleryItem in gallery.Items)
				{
					ReLoadButtonImage(ribbonGalleryItem);
				}
			}
		}


		public static bool OnProgressiveToolTipOpened(RibbonItem ribbonItem)
		{
			if (mCommandHandler != null)
			{
				// Remembered so that a later SetToolTipProperties or SetToolTipPropertiesUri call
				// can attach the tooltip it builds to this item; only one item is held, so a newer
				// open replaces an older one still pending.
				mItemToShowProgressiveToolTip = ribbonItem;

				return mCommandHandler.OnProgressiveToolTipOpened(ribbonItem.Id);
			}
			else
				return false;
		}

		private static void SetToolTipCommonProperties(RibbonToolTip ribbonToolTip, string strTitle,
													string strContent, string strShortcut, string strExpandedContent)
		{
			if (null != ribbonToolTip)
			{
				if (!string.IsNullOrEmpty(strTitle))
				{
					ribbonToolTip.Title = strTitle;
				}

				if (!string.IsNullOrEmpty(strContent))
				{
					ribbonToolTip.Content = strContent;
				}

				if (!string.IsNullOrEmpty(strShortcut))
				{
					ribbonToolTip.Shortcut = strShortcut;
				}

				if (!string.IsNullOrEmpty(strExpandedContent))
				{
					ribbonToolTip.ExpandedContent = strExpandedContent;

				}
			}
		}

		// this will only be used for progressive tooltips in C#...
		public static void SetToolTipProperties(string strTitle,
													string strContent, string strShortcut, string strExpandedContent, IntPtr hExpandedImage)
		{
			if (mItemToShowProgressiveToolTip != null)
			{
				RibbonToolTip ribbonToolTip = new RibbonToolTip();

				SetToolTipCommonProperties(ribbonToolTip, strTitle, strContent,
									strShortcut, strExpandedContent);

				if (hExpandedImage != IntPtr.Zero)
				{
					try
					{
						// convert GDI+ bitmaps (HBITMAP) to WPF (Direct3d) BitampSources
						ribbonToolTip.ExpandedImage =
								Util.InvUtil.GetBitmapSourceFromHBitmap(hExpandedImage);
					}
					catch (Exception)
					{
					}
				}

				// The pending item is consumed once: after this assignment a second
				// SetToolTipProperties call does nothing until OnProgressiveToolTipOpened records
				// another item.
				mItemToShowProgressiveToolTip.ToolTip = ribbonToolTip;

				// clear the remebered tooltip..
				mItemToShowProgressiveToolTip = null;
			}
		}

		// we are expecting strExpandedImageUri to be a RESOURCES URI, i.e. this fragement
		// relative to the assembly..
		public static void SetToolTipPropertiesUri(string strTitle,
														string strContent, string strShortcut, string strExpandedContent, string strExpandedImageUri)
		{
			if (mItemToShowProgressiveToolTip != null)
			{
				RibbonToolTip ribbonToolTip = new RibbonToolTip();

				SetToolTipCommonProperties(ribbonToolTip, strTitle, strContent,
									strShortcut, strExpandedContent);
				if (!string.IsNullOrEmpty(strExpandedImageUri))
				{
					try
					{
						Uri uri = new Uri(strExpandedImageUri, UriKind.RelativeOrAbsolute);
						ribbonToolTip.ExpandedImage = new BitmapImage(uri);
					}
					catch (Exception)
					{
					}
				}


				// The pending item is consumed once, as in SetToolTipProperties, so a stale item
				// never receives a later tooltip.
				mItemToShowProgressiveToolTip.ToolTip = ribbonToolTip;

				// clear the remebered tooltip..
				mItemToShowProgressiveToolTip = null;
			}
		}

		private static void listButton_DropDownOpened(object sender, EventArgs e)
		{
			RibbonListButton ribbonButton = sender as RibbonListButton;
			if (ribbonButton != null && mCommandHandler != null)
			{
				mCommandHandler.RibbonListButtonDropDownOpened(ribbonButton);
			}
		}

		private static void listButton_DropDownClosed(object sender, EventArgs e)
		{
			RibbonListButton ribbonButton = sender as RibbonListButton;
			if (ribbonButton != null && mCommandHandler != null)
			{
				mCommandHandler.RibbonListButtonDropDownClosed(ribbonButton);
			}
		}


		public static bool IsLT()  // to be called only after Inventor has logged in
		{
			if (!bIsLT.HasValue)
			{
				if (mCommandHandler != null)
					bIsLT = mCommandHandler.IsLT();
				else
					return false;
			}
			// A result is cached only after the handler has answered; before a handler is set this
			// returns false and asks again on the next call.
			return ((bIsLT != null) ? (bool)bIsLT : false);
		}

		public static bool IsAssemblyAvailable()  // to be called only after Inventor has logged in
		{
			if (!bIsAssemblyAvailable.HasValue)
			{
				if (mCommandHandler != null)
					bIsAssemblyAvailable = mCommandHandler.IsAssemblyAvailable();
				else
					return false;
			}
			return ((bIsAssemblyAvailable != null) ? (bool)bIsAssemblyAvailable : false);
		}

		public static bool IsDrawingAvailable()  // to be called only after Inventor has logged in
		{
			if (!bIsDrawingAvailable.HasValue)
			{
				if (mCommandHandler != null)
					bIsDrawingAvailable = mCommandHandler.IsDrawingAvailable();
				else
					return false;
			}
			return ((bIsDrawingAvailable != null) ? (bool)bIsDrawingAvailable : false);
		}

		public static bool GetConstructionEnvironmentEnabledFlag()  // to be called only after Inventor has logged in
		{
			if (mCommandHandler != null)
				return mCommandHandler.GetConstructionEnvironmentEnabledFlag();

			return false;
		}

		public static bool HavePrimaryAddin()  // to be called only after Inventor has logged in
		{
			if (!bHavePrimaryAddin.HasValue)
			{
				if (mCommandHandler != null)
					bHavePrimaryAddin = mCommandHandler.HavePrimaryAddin();
				else
					return false;
			}
			return ((bHavePrimaryAddin != null) ? (bool)bHavePrimaryAddin : false);
		}

		public static bool MaximizeMainFrame()  // to be called only after Inventor has logged in
		{
			// There is no null check on the handler here, so calling this before MessageDispatcher
			// is set throws NullReferenceException.
			return mCommandHandler.MaximizeMainFrame();
		}

		public static bool IsSeparator(RibbonItem item)
		{
			// Panel breaks and row breaks count as separators, so list-button initialization skips
			// them.
			return item is RibbonSeparator || item is RibbonPanelBreak || item is RibbonRowBreak;
		}

		public static InvInternalCmdHandler MessageDispatcher
		{
			set
			{
				mCommandHandler = value;
			}
			get
			{
				return mCommandHandler;
			}
		}
	}
}

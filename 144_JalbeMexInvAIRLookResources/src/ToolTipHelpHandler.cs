using JalbeMex.InvAIRLookResources.ToolTip;
using System;
using System.Windows;
using Autodesk.Windows;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Ribbon;
using System.Windows.Controls;
using System.IO;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Forms;

namespace JalbeMex.InvAIRLookResources
{
   public class ToolTipHelpHandler
   {
      private static FileImage mImageImage = null;
      private static VideoFileIdxImage mVideoIdx = null;
      private static string mVideoFileFolder = null;
      private static bool mIsVideoToolClipEnabled = true;
      const string mImageCompoundFilePath = "ToolTipImage.png";
      const string mVideoIdxFilePath = "ToolClip.idx";
      /// <summary>
      /// Null means not yet queried. The check result is cached for the process.
      /// </summary>
      private static bool? sIsXP64 = null;

      private static bool IsXP64
      {
         get
         {
            if (sIsXP64 != null)
            {
               return (bool)sIsXP64;
            }

            sIsXP64 = InvFlowRibbonUtil.MessageDispatcher.IsNTx(OSVersion.NT52);

            return (bool)sIsXP64;
         }
      }

      /// <summary>
      /// Created at class load, before any constructor runs.
      /// </summary>
      private static System.Windows.Forms.Form s_helpParent = new System.Windows.Forms.Form();
      private static string s_HelpFile = null;
      private static bool s_IsProgressiveToolTipOpened = false;

      private static bool s_IsToolClip = false;

      /// <summary>
      /// Resolved lazily and cached once it is non-empty. If the production path throws, the value
      /// stays null and resolution is retried on the next access.
      /// </summary>
      private static string VideoFileFolder
      {
         get
         {
            if (string.IsNullOrEmpty(mVideoFileFolder))
            {
               bool bDevelopment = InvFlowRibbonUtil.MessageDispatcher.IsDevelopment();
               if (bDevelopment)
               {
                  mVideoFileFolder = @"R:\AppSupport\AIRLook\InvAirLookToolTipVideos\Resources\";
               }
               else
               {
                  // Running in Production mode, 
                  try
                  {
                     string asmFile = System.Reflection.Assembly.GetExecutingAssembly().Location;

                     // Clips live in a sibling ToolClips folder of the assembly directory. The
                     // trailing backslash matters because clip names are appended directly.
                     mVideoFileFolder = Path.GetDirectoryName(asmFile) + @"\..\ToolClips\";

                  }
                  catch (System.Exception)
                  {

                  }
               }
            }
            return mVideoFileFolder;
         }
      }

      public static bool IsVideoToolClipEnabled
      {
         get
         {
            return mIsVideoToolClipEnabled;
         }
         set
         {
            mIsVideoToolClipEnabled = value;
         }
      }

      /// <summary>
      /// Each instance subscribes to the static events and never unsubscribes, so creating several
      /// instances processes every tooltip once per instance.
      /// </summary>
      public ToolTipHelpHandler()
      {
         ComponentManager.ToolTipOpened += new EventHandler(this.ComponentManager_ToolTipOpened);
         ComponentManager.ToolTipClosed += new EventHandler(this.ComponentManager_ToolTipClosed);
      }

      public void ComponentManager_ToolTipOpened(object sender, EventArgs e)
      {
         RibbonItemToolTipEventArgs ribbonItemToolTipArg = e as RibbonItemToolTipEventArgs;
         if (ribbonItemToolTipArg != null && ribbonItemToolTipArg.Item != null)
         {
            RibbonItem item = ribbonItemToolTipArg.Item;
            if (item.Id != null)
            {
               UpdateBuiltInTooltip(item, ribbonItemToolTipArg.IsFirstTime);

               if (InvFlowRibbonControl.DebugToolTips && ribbonItemToolTipArg.IsFirstTime)
               {
                  InvFlowRibbonDebugToolTip.AddDebugToolTipContent(item);
               }
            }

            // Set after any update above, because UpdateBuiltInTooltip may have replaced the
            // tooltip with a RibbonToolTip.
            if (item.ToolTip is RibbonToolTip)
            {
               s_IsProgressiveToolTipOpened = true;
            }
         }
      }

      /// <summary>
      /// Out the title and the first-level tooltip message by ribbon item.
      /// </summary>
      /// <param name="item">input ribbon item</param>
      /// <param name="firstLevelTooltip">the first-level tooltip content</param>
      /// <param name="tooltipTitle">title of tooltip</param>
      public static bool GetTooltipByRibbonItem(RibbonItem item, out string firstLevelTooltip, out string tooltipTitle)
      {
         firstLevelTooltip = "";
         tooltipTitle = "";
         try
         {
            delegateGetTooltipContent tooltipFetcher = new delegateGetTooltipContent(GetTooltipContent);
            // Dispatcher.Invoke cannot write to out parameters directly. The callee's out values
            // come back through the args array slots.
            object[] args = { item, firstLevelTooltip, tooltipTitle };
            // Runs on the ribbon's UI thread because resource dictionaries and WPF elements have
            // thread affinity.
            ComponentManager.Ribbon.Dispatcher.Invoke(tooltipFetcher, args);
            firstLevelTooltip = args[1] as string;
            tooltipTitle = args[2] as string;
         }
         catch (Exception)
         {
            return false;
         }
         return true;
      }


      /// <summary>
      /// this function translates the special commands, for example, InvSystemWrapperCmd to
      /// its actual id. because tooltip title in resource xaml uses the actual command id.
      /// </summary>
      private static string GetToolTipKey(RibbonItem item)
      {
         string cmdName = item.Id;

         if (!string.IsNullOrEmpty(cmdName) &&
             cmdName.EndsWith("WrapperCmd"))
         {
            string cmdNameIfAny = "";
            InvFlowRibbonUtil.MessageDispatcher.GetWrappedCommandName(cmdName, ref cmdNameIfAny);

            // The wrapped name is used only when it has its own resource. Otherwise the wrapper id
            // is kept.
            if (!string.IsNullOrEmpty(cmdNameIfAny) &&
                HasToolTipContent(cmdNameIfAny))
            {
               cmdName = cmdNameIfAny;
            }
         }

         return cmdName;
      }

      private static bool HasToolTipContent(string toolTipKey)
      {
         ResourceDictionary mainToolTipRes = Module.ToolTipResources;
         return mainToolTipRes.Contains(toolTipKey); ;
      }

      /// <summary>
      /// parse the resource by item id and get the firstlevel tooltip and title
      /// </summary>
      /// <param name="item">ribbon item</param>
      /// <param name="firstLevelTooltip">the first-level tooltip content</param>
      /// <param name="tooltipTitle">title of tooltip</param>
      private static bool GetTooltipContent(RibbonItem item, out string firstLevelTooltip, out string tooltipTitle)
      {
         firstLevelTooltip = "";
         tooltipTitle = "";
         try
         {
            if (item == null)
            {
               return false;
            }

            string itemId = GetToolTipKey(item);
            if (string.IsNullOrEmpty(itemId))
            {
               return false;
            }

            ResourceDictionary mainToolTipRes = Module.ToolTipResources;
            if (mainToolTipRes.Contains(itemId))
            {
               tooltipTitle = GetToolTipTitle(itemId);

               // for first level tooltip
               RibbonToolTip tooltip = (RibbonToolTip)mainToolTipRes[itemId];
               if (tooltip != null)
               {
                  // for the tooltip content of TextBlock type
                  TextBlock TooltipContent = tooltip.Content as TextBlock;
                  if (TooltipContent == null)
                  {
                     // for the tooltip content StackPanel type
                     StackPanel tooltipContent = tooltip.Content as StackPanel;
                     // Only a panel with exactly one child is treated as plain first-level text.
                     if (tooltipContent != null && tooltipContent.Children.Count == 1)
                     {
                        // for first level tooltip only in text block
                        TooltipContent = tooltipContent.Children[0] as TextBlock;
                     }
                  }
                  if (TooltipContent != null)
                  {
                     firstLevelTooltip = TooltipContent.Text;
                  }
               }

               // didn't get first level tooltip, return false
               if (string.IsNullOrEmpty(firstLevelTooltip))
               {
                  return false;
               }
            }
            else if (item.ToolTip != null)
            {
               // A non-string tooltip gives null here.
               firstLevelTooltip = item.ToolTip as string;
            }
         }
         catch (Exception)
         {
         }
         return true;
      }

      private delegate bool delegateGetTooltipContent(RibbonItem item, out string firstLevelTooltip, out string tooltipTitle);

      public void UpdateBuiltInTooltip(RibbonItem item, bool bFirstTime)
      {
         // This command always shows its plain text, with no shortcut or rich content.
         if (item.Id == "ID_PositionQATCommand")
         {
            item.ToolTip = item.Text;
            return;
         }

         bool isStandardCommand = false;
         foreach (RibbonItem standardCmd in ComponentManager.QuickAccessToolBar.StandardCommands)
         {
            string act = GlobalCommandHandler.TranslateCommandId(standardCmd.Id);
            if (item.Id == act || item.Id == standardCmd.Id)
            {
               // Both combos keep their own tooltip, but they still count as standard commands.
               if (item.Id != "AppRenderStyleComboCmd" &&
                   item.Id != "AppMaterialStyleComboCmd")
               {
                  item.ToolTip = item.Text;
               }
               if (item.Id == "ID_Redo")
               {
                  string target = string.Empty;
                  if (InvFlowRibbonUtil.MessageDispatcher.GetRedoTarget(ref target))
                  {
                     // For example, "Redo" with target "Extrude" becomes "Redo Extrude".
                     item.ToolTip += " " + target;
                  }
               }
               if (item.Id == "ID_Undo")
               {
                  string target = string.Empty;
                  if (InvFlowRibbonUtil.MessageDispatcher.GetUndoTarget(ref target))
                  {
                     item.ToolTip += " " + target;
                  }
               }
               isStandardCommand = true;
               break;
            }
         }
         // These commands are matched as standard commands but still get the resourced rich
         // tooltip.
         isStandardCommand =
             isStandardCommand &&
             item.Id != "AppParametersCmd" &&
             item.Id != "AppMeasureDistanceCmd" &&
             item.Id != "AppearanceCmd" &&
             item.Id != "MaterialCmd" &&
             item.Id != "AdjustAppearanceCmd" &&
             item.Id != "ClearOverridesCmd";

         string itemId = GetToolTipKey(item);

         string sAccKey = string.Empty;
         string internalName = GlobalCommandHandler.TranslateCommandId(item.Id);
         // The shortcut is looked up by internal name, while tooltip resources use the key from
         // GetToolTipKey.
         InvFlowRibbonUtil.MessageDispatcher.GetShortcut(internalName, ref sAccKey, true);

         // Update tooltip from compound file.
         if (HasToolTipContent(itemId) && !isStandardCommand)
         {
            // find the tooltip resource dynamically
            item.ToolTip = new UriKey(new Uri(Module.ToolTipPath, UriKind.RelativeOrAbsolute), itemId);
            // Replaces the UriKey with the loaded tooltip object. The cast below is null if the
            // resolved resource is not a RibbonToolTip.
            item.ResolveToolTip();

            // if we have rich tooltip, check for tooltip xaml with image and second-level 
            // caption and body. If this is found, use it instead of the one in standard ribbon.
            RibbonToolTip t = item.ToolTip as RibbonToolTip;
            if (t != null)
            {
               t.Title = GetToolTipTitle(itemId);
               t.Shortcut = sAccKey;

               // Set the link for local help if help file is not specified
               if (string.IsNullOrEmpty(item.HelpTopic))
               {
                  // Defaults the help topic to the tooltip key, and only when no topic was set.
                  item.HelpTopic = itemId;
               }

               SetupToolTipFromCompoundFile(itemId, t);

               // If InvFlowRibbon sets tooltip title by adding the current name, 
               // we need to handle it for this specific case here.
               UpdateToolTipTitle(item, t);
            }
         }
         else // No resourced tooltip exists
         {
            if (!string.IsNullOrEmpty(sAccKey))
            {
               string tooltip = item.ToolTip as string;
               if (tooltip != null)
               {
                  if (!bFirstTime)
                  {
                     // On later openings the previous " (shortcut)" suffix is stripped first so it
                     // is not appended twice. For example, "Line (L)" becomes "Line", then "Line
                     // (L)" again.
                     int parenIndex = tooltip.LastIndexOf(" (");
                     if (parenIndex != -1)
                     {
                        tooltip = tooltip.Substring(0, parenIndex);
                     }
                  }

                  item.ToolTip = tooltip + " (" + sAccKey + ")";
               }
            }
         }

         // Update help topic.
         if (InvControls.GetIsAPICreated(item) && string.IsNullOrEmpty(item.HelpTopic))
         {
            item.HelpTopic = itemId;
         }

         // Update tooltip if it is RibbonToolTipForCustomizeItem
         if (InvFlowRibbonUtil.MessageDispatcher.UpdateRibbonToolTipForCustomizeItem(item))
         {
            RibbonToolTip tooltip = item.ToolTip as RibbonToolTip;
            if (tooltip != null)
            {
               tooltip.Shortcut = sAccKey;
            }
         }

         // Update combo box item tooltip. We need to show tooltip for item is really too small to show text.
         if (item is InvFlowRibbonCombo)
         {
            InvFlowRibbonCombo combo = item as InvFlowRibbonCombo;
            RibbonItem comboItem = combo.Current as RibbonItem;
            RibbonToolTip itemToolTip = item.ToolTip as RibbonToolTip;
            // Only a combo with no tooltip at all gets the current item's name.
            if (itemToolTip == null && comboItem != null && !string.IsNullOrEmpty(comboItem.Name) && string.IsNullOrEmpty(item.ToolTip as string))
            {
               item.ToolTip = comboItem.Name;
            }

            // Update combo box tooltip to show the Name of the item in the combo only if tooltip is not handled by InvFlowRibbon
            AdjustComboTooltip(item as InvFlowRibbonCombo);
         }
      }

      // Update tooltip title by InvFlowRibbon code if applicable, keep customized code in InvFlowRibbon
      // unmodified as much as possible for easy merging.
      private void UpdateToolTipTitle(RibbonItem item, RibbonToolTip tooltip)
      {
         InvFlowRibbonImageCombo fmCombo = item as InvFlowRibbonImageCombo;
         if (fmCombo != null && tooltip != null && fmCombo.UpdateTooltipFromCurrentName)
         {
            InvFlowRibbonComboBoxItem current = fmCombo.Current as InvFlowRibbonComboBoxItem;
            if (current != null && ! string.IsNullOrEmpty(current.Name) && ! string.IsNullOrEmpty(tooltip.Title))
            {
               tooltip.Title += ": " + current.Name;
            }
         }
      }

      // Retrieve tooltip content from compound file and put them into RibbonToolTip object.
      private bool SetupToolTipFromCompoundFile(string itemId, RibbonToolTip tooltip)
      {
         // A video tool clip is used if one is indexed for the item; otherwise the
         // image from the compound image file is used.
         if (IsXP64 || ! IsVideoToolClipEnabled)
         {
            return SetupImageToolTipFromCompoundFile(itemId, tooltip);
         }

         if (mVideoIdx == null)
         {
            // A failed index load leaves mVideoIdx null, so loading is retried on every later
            // tooltip.
            try  // To protect against showing wrong image if an exception is thrown after mVideoIdx is assigned.
            {
               string assemblyFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
               mVideoIdx = new VideoFileIdxImage(Path.GetDirectoryName(assemblyFile) + @"\ToolClip.idx");
            }
            catch (System.Exception)
            {
            }
         }

         bool bToolTipLoaded = false;
         if (mVideoIdx != null && mVideoIdx.Contains(itemId))
         {
            bToolTipLoaded = SetupVideoToolTipFromCompoundFile(itemId, tooltip);
         }

         // The assignment records whether a clip, not an image, is being shown.
         if (!(s_IsToolClip = bToolTipLoaded))
         {
            bToolTipLoaded = SetupImageToolTipFromCompoundFile(itemId, tooltip);
         }

         return bToolTipLoaded;
      }

      private bool SetupImageToolTipFromCompoundFile(string itemId, RibbonToolTip tooltip)
      {
         if (mImageImage == null)
         {
            try  // To protect against showing wrong image if an exception is thrown after mImageImage is assigned.
            {
               string assemblyFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
               // The image file is constructed once. A FileImage that failed to open is still
               // cached and then always returns null.
               mImageImage = new FileImage(Path.GetDirectoryName(assemblyFile) + @"\ToolTipImage.png");
            }
            catch (System.Exception)
            {
               return false;
            }
         }

         try
         {
            Stream ms = mImageImage.GetMemoryFile(itemId);
            if (ms != null)
            {
               // Only the first frame of the PNG is used.
               PngBitmapDecoder decoder = new PngBitmapDecoder(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
               BitmapSource imageSource = decoder.Frames[0];

               tooltip.ExpandedImage = imageSource;
               tooltip.ExpandedVideo = null;
               return true;
            }
         }
         catch (System.Exception)
         {
         }

         return false;
      }

      private bool SetupVideoToolTipFromCompoundFile(string itemId, RibbonToolTip tooltip)
      {
         if (mVideoIdx == null)
         {
            return false;
         }

         string sexpsw = mVideoIdx[itemId];
         if (!string.IsNullOrEmpty(sexpsw))
         {
            // Image and video are mutually exclusive. Each setup clears the other field.
            tooltip.ExpandedImage = null;
            try
            {
               // An absolute Uri requires VideoFileFolder to be non-null and rooted. Otherwise the
               // constructor throws and false is returned.
               tooltip.ExpandedVideo = new Uri(VideoFileFolder + sexpsw, UriKind.Absolute);
               return true;
            }
            catch (System.Exception)
            {

            }
         }
         return false;
      }

      private void CleanupToolTip(RibbonToolTip tooltip)
      {
         s_IsProgressiveToolTipOpened = false;
         s_IsToolClip = false;

         tooltip.ExpandedImage = null;
         if (tooltip.ExpandedVideo != null)
         {
            tooltip.ExpandedVideo = null;
         }
      }

      private void ComponentManager_ToolTipClosed(object sender, EventArgs e)
      {
         RibbonItemToolTipEventArgs ribbonItemToolTipArg = e as RibbonItemToolTipEventArgs;
         if (ribbonItemToolTipArg != null && ribbonItemToolTipArg.Item != null)
         {
            RibbonItem item = ribbonItemToolTipArg.Item;

            if (item.ToolTip is RibbonToolTip)
            {
               CleanupToolTip(item.ToolTip as RibbonToolTip);
            }
            if (InvFlowRibbonUtil.MessageDispatcher.IsRibbonToolTipForCustomizeItemCached(item.Id))
            {
               // Cached customize-item tooltips are dropped on close so they are rebuilt on the
               // next opening.
               item.ToolTip = null;
            }

            // Undoes the combo suffix added by AdjustComboTooltip. Only one saved tooltip is held,
            // for the last combo that was changed.
            if (mbTooltipChanged)
            {
               RestoreItemTooltip(ribbonItemToolTipArg.Item);
            }
         }
      }

      private void AdjustComboTooltip(InvFlowRibbonCombo combo)
      {
         // InvFlowRibbon handles title update for InvFlowRibbonImageCombo
         InvFlowRibbonImageCombo fmCombo = combo as InvFlowRibbonImageCombo;
         if (fmCombo != null && fmCombo.UpdateTooltipFromCurrentName)
         {
            return;
         }
         if (combo == null || combo.Current is InvFlowRibbonComboBoxLabelItem)
         {
            return;
         }
         FlowRibbonControl ribbon = FlowRibbonControl.CurrentRibbon();
         // Width adjustment applies only to a vertical ribbon.
         if (ribbon == null || ribbon.ActiveTab == null || ribbon.RibbonOrientation != System.Windows.Controls.Orientation.Vertical)
         {
            return;
         }

         RibbonPanel parentPanel;
         RibbonItem foundItem = ribbon.ActiveTab.FindItem(combo.Id, out parentPanel);
         if (foundItem == null || foundItem != combo || parentPanel == null || parentPanel.IsFloating)
         {
            return;
         }

         FlowRibbonPanelSource flowPanelSource = parentPanel.Source as FlowRibbonPanelSource;
         if (flowPanelSource != null)
         {
            if (!flowPanelSource.IsItemInMainPanel(combo))
            {
               // some items could be in Chevron area.
               return;
            }

            RibbonItem currentItem = combo.Current as RibbonItem;
            if (currentItem == null || string.IsNullOrEmpty(currentItem.Name))
            {
               return;
            }

            double currentItemWidth = 0;
            // Estimated width is 26 plus the text width, plus 22 when an image is shown. For
            // example, 60 of text with an image gives 108.
            currentItemWidth = 26 + ribbon.MeasureTextWidth(currentItem.Name);
            if (currentItem.ShowImage)
            {
               currentItemWidth += 22;
            }

            double availableWidth = ribbon.CalculateMaxAvailableWidthForPanel(ribbon.ActualWidth, flowPanelSource);

            // we need to show tooltip if one of below conditions is true
            // 1. switching between the items from large to small
            // 2. switching between the items from small to large, but the new size is still too small to show the item name.
            // 3. width of current item is larger than default width, must show tooltip since text might not fit.
            if (availableWidth < combo.MinWidth || availableWidth < currentItemWidth ||
                (currentItemWidth > combo.MinWidth && currentItemWidth > combo.Width))
            {
               // The tooltip is saved before being changed. The RibbonToolTip case mutates the
               // same object, so its Title is not restored by reassigning it.
               this.mbTooltipChanged = true;
               this.mOldTooltip = combo.ToolTip;

               string itemName = ": " + currentItem.Name;
               string tooltip = combo.ToolTip as string;
               if (!string.IsNullOrEmpty(tooltip))
               {
                  combo.ToolTip = tooltip + itemName;
               }
               else if (combo.ToolTip is RibbonToolTip)
               {
                  RibbonToolTip tooltipObj = combo.ToolTip as RibbonToolTip;
                  if (tooltipObj != null && tooltipObj.Title != null)
                  {
                     tooltipObj.Title += itemName;
                  }
               }
            }
         }
      }

      private bool mbTooltipChanged;
      private object mOldTooltip;
      private void RestoreItemTooltip(RibbonItem item)
      {
         if (item != null)
         {
            item.ToolTip = mOldTooltip;
         }
         mbTooltipChanged = false;
         mOldTooltip = null;
      }

      // This function manages tooltip title.
      // If tooltip dynamic resources contains a specific tooltip title for an item, use this title
      // instead of the default title on ribbon xml. This will make sure the title is consistent with
      // resource file for all interface files.
      private static string GetToolTipTitle(string commandKey)
      {
         string toolTipTitle = string.Empty;
         string keyTitle = commandKey + "Title";
         ResourceDictionary mainToolTipRes = Module.ToolTipResources;

         if (mainToolTipRes.Contains(keyTitle))
         {
            // A hard cast. A title resource of another type throws to the caller.
            RibbonToolTip titleTooltip = (RibbonToolTip)mainToolTipRes[keyTitle];
            if (titleTooltip.Content is TextBlock)
            {
               TextBlock titleContent = titleTooltip.Content as TextBlock;
               // Returns only the first text run. Text in later runs or inline elements is
               // ignored.
               for (TextPointer pointer = titleContent.ContentStart; pointer != null;
                   pointer = pointer.GetNextContextPosition(LogicalDirection.Forward))
               {
                  if (pointer.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                  {
                     toolTipTitle = pointer.GetTextInRun(LogicalDirection.Forward);
                     return toolTipTitle;
                  }
               }
            }
         }
         return toolTipTitle;
      }

      #region F1 help
      public static void SetHelpFile(string helpFile)
      {
         s_HelpFile = helpFile;
      }

      public static string HelpFile()
      {
         return s_HelpFile;
      }

      public static void ShowHelp(string commandName)
      {
         if (InvFlowRibbonUtil.MessageDispatcher.IsCommandBuildIn(commandName) ||
             InvFlowRibbonUtil.MessageDispatcher.IsAddInCmdHelpInMain(commandName))
         {
            string indexString = BuildHelpIndex(commandName);
            InvFlowRibbonUtil.MessageDispatcher.ShowHelpByIndex(indexString);
         }
         else
         {
            InvFlowRibbonUtil.MessageDispatcher.NotifyAddInHelp(commandName);
         }

         // Called for both built-in and add-in help.
         InvFlowRibbonUtil.MessageDispatcher.HelpAccess(commandName);
      }

      private static string BuildHelpIndex(string commandName)
      {
         // Every character outside ASCII letters, digits and underscore becomes an underscore. For
         // example, "App.Line-Cmd" becomes "tooltip_App_Line_Cmd.htm".
         System.Text.RegularExpressions.Regex alphaNumeric = new System.Text.RegularExpressions.Regex(@"[A-Za-z0-9_]");
         string alphaName = string.Empty;
         int len = commandName.Length;
         for (int index = 0; index < commandName.Length; index++)
         {
            string curChar = string.Empty;
            curChar += commandName[index];
            if (alphaNumeric.IsMatch(curChar))
            {
               // Numeric or alphabetical - append to stream
               alphaName += curChar;
            }
            else
            {
               // Illegal character - convert to _
               alphaName += "_";
            }
         }

         return "tooltip_" + alphaName + ".htm";
      }

      public static bool IsProgressiveToolTipOpened
      {
         get
         {
            return s_IsProgressiveToolTipOpened;
         }
      }

      public static bool IsProgressiveToolClipOpened
      {
         get
         {
            return s_IsToolClip;
         }
      }
      #endregion (F1 help)
   }
}

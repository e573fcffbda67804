/*
 * Hidden, disabled ribbon button that stands in for a Quick Access Toolbar entry whose command is
 * not loaded, keeping that entry's tab, panel and item ids.
 */
using Autodesk.Windows;
using JalbeMex.InvAIRLookResources;
using Autodesk.Windows.ToolBars;

namespace JalbeMex.InvAIRLookResources
{
   public class QAT_UnloadedCommand : InvFlowRibbonButton
   {
      private string mTab = "";
      private string mPanel = "";

      public QAT_UnloadedCommand(string tab, string panel, string item)
      {
         mTab = tab;
         mPanel = panel;
         Id = item;

         // Kept invisible and disabled so it only holds its slot.
         IsVisible = false;
         IsEnabled = false;
      }

      public string TabId
      {
         get
         {
            return mTab;
         }
      }
      public string PanelId
      {
         get
         {
            return mPanel;
         }
      }
   }
}

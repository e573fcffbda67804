using System.Xml;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;

namespace JalbeMex.InvAIRLookResources
{
   internal class QATUtil_CreateUnloadedCommands
   {
      public QATUtil_CreateUnloadedCommands(QuickAccessToolBarSource qat, string qatXml)
      {
         CreateUnloadedQATCommands(qat, qatXml);
      }

      /// <summary>
      /// This function parses the serialized Quick Access Tool Bar Xml block and
      /// checks each item that has a cookie against the item at the same position in the QAT.
      /// For each item that is missing there, we create a placeholder button and
      /// insert it into the QAT at that position.
      /// </summary>
      private void CreateUnloadedQATCommands(QuickAccessToolBarSource qat, string qatXml)
      {
         const string s_RootName = "Root";
         const string s_ContentNodeName = "Content";
         const string s_ItemsNodeName = "Items";

         XmlDocument xmlDoc = new XmlDocument();
         xmlDoc.AppendChild(xmlDoc.CreateElement(s_RootName));
         // Wrapping in a Root element lets a fragment with several top-level nodes be parsed as
         // one document.
         xmlDoc.DocumentElement.InnerXml = qatXml;
         // GetFirstChildNode returns null when the name is absent, so missing Content or Items
         // nodes make the loop below throw.
         XmlNode node = GetFirstChildNode(xmlDoc.DocumentElement, s_ContentNodeName);
         node = GetFirstChildNode(node, s_ItemsNodeName);

         int index = -1;
         foreach (XmlNode item in node)
         {
            // Index counts every child node, with or without a cookie, so it stays aligned with
            // toolbar positions.
            index++;
            string cookie = null;
            XmlAttribute cookieAttr = item.Attributes["Cookie"];
            if (cookieAttr != null)
            {
               cookie = cookieAttr.Value;
               string tabId = "", panelId = "", itemId = "";
               InvFlowRibbonControl.ParseQATCookie(cookie, ref tabId, ref panelId, ref itemId);

               // we create a placeholder only if not created so far. This is done based
               // on item Id not present or not at the expected position.
               if (!string.IsNullOrEmpty(itemId))
               {
                  // A placeholder goes in only when the slot is past the end or holds a different
                  // id. Inserting shifts later items, so each later index still matches its
                  // serialized position. Past the end, the placeholder is appended, because
                  // Insert accepts indices only up to Count.
                  if (index >= qat.Items.Count || ! string.Equals(qat.Items[index].Id, itemId))
                  {
                     QAT_UnloadedCommand placeholder = CreatePlaceHolder(tabId, panelId, itemId);
                     qat.Items.Insert(index < qat.Items.Count ? index : qat.Items.Count, placeholder);
                  }
               }
            }
         }
      }

      /// <summary>
      /// This method creates a hidden and disabled QAT_UnloadedCommand button that holds
      /// the item's original location on the QAT.
      /// </summary>
      private QAT_UnloadedCommand CreatePlaceHolder(string tabId, string panelId, string itemId)
      {
         QAT_UnloadedCommand placeHolder = new QAT_UnloadedCommand(tabId, panelId, itemId);
         return placeHolder;
      }

      /// <summary>
      /// This method searches a child node under a parent node by its name.
      /// </summary>
      private XmlNode GetFirstChildNode(XmlNode parentNode, string childNodeName)
      {
         foreach (XmlNode childNode in parentNode.ChildNodes)
         {
            if (childNode.Name == childNodeName)
            {
               return childNode;
            }
         }
         return null;
      }
   }
}

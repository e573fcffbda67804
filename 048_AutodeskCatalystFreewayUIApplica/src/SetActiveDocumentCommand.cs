/*
 * Switches the application's active document to the open document whose storage filename equals
 * the full name of the application-menu document item passed as the execute context. OnExecute
 * does nothing when the context is not such an item or when no open document matches. Enabled
 * allows the command only while some document is active.
 */
using System;
using AA = Autodesk.Catalyst.Components.Framework;
using AC = Autodesk.Catalyst.Components;
using AI = Autodesk.Catalyst.Components.Interfaces;
using AM = Autodesk.Catalyst.Components.Model;
using FID = Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using FIDTA = Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;
using FIN = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using FITE = Autodesk.Catalyst.Freeway.Components.FITranslatorRequests;
using FreewayObjects = Autodesk.Catalyst.Freeway.PlugIns.Objects;
using SPUF = Autodesk.Catalyst.Components.ProteinMaterialUtility;
using WinUICommonUtilities = Autodesk.Catalyst.UI.Common.Utilities;
using ACP = Autodesk.Catalyst.Components;
using AAsm = Autodesk.Catalyst.Components.Model.Assembly;
using AAP = Autodesk.Catalyst.Components.Framework;
using ACM = Autodesk.Catalyst.Components.Model;
using AInf = Autodesk.Catalyst.Components.Infrastructure;
using AU = Autodesk.Catalyst;
using System.Windows.Forms;
using System.Reflection;


namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    /// <summary>
    /// Makes the open document that matches the document item chosen in the application menu
    /// the active document.
    /// </summary>
    /// 
    public class SetActiveDocumentCommand : AA.Objects.Command
    {
        #region Constructor
        public SetActiveDocumentCommand(AA.Objects.Application application)
            : base(application)
        {
        }

        ~SetActiveDocumentCommand()
        {
        }

        #endregion

        #region Freeway Command Interface

        public override string UniqueIdentifier
        {
            get
            {
                return FIN.Names.Commands.SetActiveDocumentCommand;
            }
        }
        public override bool IsExclusive()
        {
            return false;
        }


        protected override void OnExecute()
        {
            /*first get the document item chosen in the application menu*/
            AU.Components.Controls.Objects.ApplicationMenuDocuemntItem apphensMenuDocElement = this.ExecuteContext as AU.Components.Controls.Objects.ApplicationMenuDocuemntItem;
            if (apphensMenuDocElement == null)
            {
                return;
            }

            AU.Components.Framework.Objects.Document doc = null;
            // A linear scan over the open documents. The first match ends the loop, so if two
            // documents share a filename, the one earlier in Documents is chosen.
            foreach (AU.Components.Framework.Objects.Document document in this.Application.Documents)
            {
                // string.Equals is ordinal and case-sensitive, so paths that differ only in letter
                // case or separator style do not match.
                if (document.Storage.Filename.Equals(apphensMenuDocElement.FullName))
                {
                    doc = document;
                    break;
                }
            }

            if (doc == null)
            {
                return;
            }
            this.Application.SetActiveDocument(doc);
        }

       
        /// <summary>
        /// Depends only on whether an active document exists, not on the menu item or on which
        /// documents are open. With no active document the command is disabled, even if a matching
        /// document could be found.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (this.Application.ActiveDocument == null)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion
    }
}

/*
 * Applies a dimension style chosen from a ribbon button. The button's caption is matched against
 * two resource strings to pick a style name and index, and that index becomes the document's
 * current dimension name. If the selection holds dimensions, each selected Freeway3DADimension
 * gets the style through its handle, records the index and has its graphics marked for rebuild.
 * With an empty selection the style is set on handle 0 instead. The command UI is then refreshed
 * and the document redrawn, and the command is disabled while a sketch is active.
 */
using System;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Freeway.Components.FIDwg;

namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    public class FreewayDimensionStyleCommand : Command
    {
        public FreewayDimensionStyleCommand(Application application)
            : base(application)
        {
        }

        ~FreewayDimensionStyleCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.DimensionStyleCommand; }
        }

        public override bool IsSelectionUsed()
        {
            return true;
        }

        protected override void OnExecute()
        {
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            if (doc == null)
            {
                return;
            }

            // ExecuteContext is read as the ribbon button that fired the command, and its caption
            // alone decides the style.
            RibbonControlButton cbtn = ExecuteContext as RibbonControlButton;
            string strDimStyleName = cbtn.Text;

            string strStyleName = "";
            int nStyleNameIndex = -1;
            // The caption is compared with resource strings, so the match follows the UI text. The
            // ANSI string maps to index 0 and the ISO string to index 1. With any other text,
            // SetCurrentDimensionName is not called, the name stays empty and the index stays -1,
            // and these values are still used below.
            if (Autodesk.Catalyst.Freeway.UI.AnnotationCommands.Properties.AnnotationCommandsRes.IDS_DimensionStyle_ANSI == strDimStyleName)
            {
                doc.SetCurrentDimensionName(0);
                strStyleName = "AIF_ANSI";
                nStyleNameIndex = 0;
            }
            else if (Autodesk.Catalyst.Freeway.UI.AnnotationCommands.Properties.AnnotationCommandsRes.IDS_DimensionStyle_ISO == strDimStyleName)
            {
                doc.SetCurrentDimensionName(1);
                strStyleName = "AIF_ISO";
                nStyleNameIndex = 1;
            }

            SelectionSet selectionSet = Application.ActiveDocument.SelectionSet;
            SelectionSet highlightSet = Application.ActiveDocument.HighlightSet;

            // Objects that are not Freeway3DADimension fail the as cast and are skipped, so a
            // mixed selection restyles only its dimensions.
            if (selectionSet.Count > 0)
            {
                foreach (Autodesk.Catalyst.Components.Core.Utility.PathedObject selection in selectionSet)
                {
                    Freeway3DADimension dim = selection.Object as Freeway3DADimension;
                    if (dim != null)
                    {
                        var handle = dim.DimensionHandle;
                        doc.SetDimensionStyle(handle, strStyleName);
                        // Keeps the object's style index in step with the style just set on its
                        // handle in the document.
                        dim.DimensionStyleNameIndex = nStyleNameIndex;
                        // redraw current dimension
                        Autodesk.Catalyst.Components.Core.Utility.PathedObject pathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(dim);
                        // MarkGraphicsPrototypeForUpdate flags the dimension's cached graphics for
                        // rebuild so the new style appears. The single doc.Draw() at the end
                        // repaints all changed dimensions at once.
                        Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryUpdateRequest request = new Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryUpdateRequest(pathedObject, Autodesk.Catalyst.Components.Interfaces.Display.UpdateFlags.MarkGraphicsPrototypeForUpdate);
                        dim.GraphicsFactory.Update(request);
                    }
                }
            }
            else
            {
                // With nothing selected, the style is applied to handle 0 rather than to any
                // selected object.
                doc.SetDimensionStyle(0, strStyleName);
            }

            // Refreshes command UI state first, then redraws the document once.
            Application.CommandManager.UpdateUI();
            doc.Draw();
        }

        public override bool Enabled
        {
            get
            {
                if (Application.ActiveDocument != null)
                {
                    FreewayDocument wDoc = Application.ActiveDocument as FreewayDocument;
                    // Uses the same null-checked chain as the creation command: the command is off
                    // only while an active sketch exists.
                    if (wDoc != null && wDoc.Sheet3D != null && wDoc.Sheet3D.Freeway3DCreationContext != null && wDoc.Sheet3D.Freeway3DCreationContext.ActiveSketch != null)
                    {
                        return false;
                    }
                }

                return base.Enabled;
            }
        }
    }
}

/*
 * Starts creation of a 3D dimension: the command hands the interaction to a
 * Freeway3DADimensionCommandInteractor bound to the active document and runs as a post-selection
 * command. It reports itself disabled while the 3D creation context has an active sketch.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    public class Freeway3DADimensionCommand: FreewayCommand
    {
        public Freeway3DADimensionCommand(Application application) : 
            base(application)
        {
            // Space and Tab are added to the base command's RecordKeys list once per command
            // instance, in the constructor.
            RecordKeys.Add(System.Windows.Forms.Keys.Space);
            RecordKeys.Add(System.Windows.Forms.Keys.Tab);
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The as cast yields null when the active document is not a FreewayDocument, and that
            // null is passed on to the interactor.
            return new Freeway3DADimensionCommandInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.kPostCommandSelection;
        }

        public override string UniqueIdentifier
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.DimensionCommand;
            }
        }

        public override bool Enabled
        {
            get
            {
                if (Application.ActiveDocument != null)
                {
                    FreewayDocument wDoc = Application.ActiveDocument as FreewayDocument;
                    // Each link of the chain is null-checked, and only a non-null ActiveSketch
                    // disables the command. Every other case, including a missing document, falls
                    // back to base.Enabled.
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

// Stand-in for the modeller's feature-commands assembly: the base interactor of the commands that
// build a tool body from faces (thicken, surface offset) and put it into the model by a boolean
// option. It adds the boolean-option state, keeps the chosen option, and on preview and apply has
// the command fill its request, hands the request the boolean option and tool-body data, runs it in
// the document and then lets the command finish the commit.
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.FeatureCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands
{
    public abstract class ToolBodyFeatureCommonCmdInteractor : FreewayHUDCmdInteractor
    {
        /// <summary>
        /// How the tool body goes into the model. The values are the option numbers the stitch
        /// request's SetBooleanOption takes (0 none, 1 unite, 2 subtract, 4 intersect), which the
        /// stitch command passes as they are.
        /// </summary>
        public enum BooleanOptions
        {
            NEWBODY_NEWCOMPONENT = 0,
            JOIN = 1,
            CUT = 2,
            INTERSECT = 4,
            // The spellings the thicken and offset commands use.
            kBoolNewBody = NEWBODY_NEWCOMPONENT,
            NewBodyWithNewComponent = NEWBODY_NEWCOMPONENT,
            kBoolJoin = JOIN,
            kBoolCut = CUT,
            kBoolIntersect = INTERSECT,
        }

        /// <summary>The identifier of the boolean-option state.</summary>
        private const string BOOLEAN_OPTION_CMDSTATE_ID = "Boolean Option";

        /// <summary>The command's request, made by CreateAndPopulateRequestWithToolCreationData and reused by later runs.</summary>
        protected FIToolCreatingFeatureModificationRequest mRequest;

        /// <summary>The component the tool body is built in.</summary>
        protected FreewayComponent mToolBodyActiveComponent;

        /// <summary>The occurrence the tool body's faces were picked in.</summary>
        protected FreewayOccurrencePath mToolBodyOccurencePath;

        protected BooleanOptions mBooleanOption = BooleanOptions.JOIN;

        /// <summary>Whether the tool body is a surface (the request then runs as a surface operation).</summary>
        protected bool mbIsSurface;

        /// <summary>Set while the user, not the command, changes the boolean option.</summary>
        protected bool mUserChangingBooleanOption;

        /// <summary>Whether the boolean option may still be chosen by the command itself.</summary>
        protected bool mPerformAutomaticBooleanOnIntersection = true;

        /// <summary>Where the boolean option's glyph sits.</summary>
        protected GlyphPositionEnum mGlyphPositionEnum;

        private bool mbCalDefaultUnionTarget;

        protected ToolBodyFeatureCommonCmdInteractor(Application application, FreewayDocument document, Command command)
            : base(application, document, command)
        {
        }

        /// <summary>Whether the command offers the boolean options (join, cut, intersect, new body).</summary>
        protected virtual bool NeedsBooleanOptionsStates()
        {
            return false;
        }

        /// <summary>Whether the command's surface result always goes to a new body in a new component.</summary>
        protected virtual bool NeedsSurfaceNewCompOptionState()
        {
            return false;
        }

        /// <summary>Creates mRequest once and fills it with the command's inputs.</summary>
        protected abstract void CreateAndPopulateRequestWithToolCreationData(bool preview);

        /// <summary>Called after the request ran for real, with its status.</summary>
        protected virtual void PostProcessOnCommit(ref FreewayStatus status)
        {
            ClearAllPreviewBodies();
        }

        /// <summary>The default union target is worked out again on the next run.</summary>
        protected void SetCalDefaultUnionTargetFlag()
        {
            mbCalDefaultUnionTarget = true;
        }

        /// <summary>A request needs a document to run in; the command checks its own inputs.</summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            return Document != null;
        }

        /// <summary>Adds the boolean-option state after the command's own states.</summary>
        protected override void CreateCommandStates()
        {
            if (NeedsBooleanOptionsStates())
            {
                GlyphableOptionCommandState booleanOption = new GlyphableOptionCommandState(Application, this, true);
                booleanOption.UniqueIdentifier = BOOLEAN_OPTION_CMDSTATE_ID;
                booleanOption.ControlText = FeatureCommandsRes.IDS_REVOLVE_BOOLOPT;
                booleanOption.GlyphPositionEnum = mGlyphPositionEnum;
                booleanOption.AddCommandStateOption(new GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_JOIN, mGlyphPositionEnum));
                booleanOption.AddCommandStateOption(new GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_CUT, mGlyphPositionEnum));
                booleanOption.AddCommandStateOption(new GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_INTERSECT, mGlyphPositionEnum));
                booleanOption.AddCommandStateOption(new GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT, mGlyphPositionEnum));
                booleanOption.SetGlyphPlacementIndex(mGlyphPlacementIndexU++, mGlyphPlacementIndexV, mGlyphInitOffsetU, mGlyphInitOffsetV);
                AddCommandState(booleanOption);
            }
        }

        /// <summary>Keeps the boolean option chosen in the boolean-option state.</summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            OptionsCommandState optionState = sender as OptionsCommandState;
            if (optionState == null || optionState.UniqueIdentifier != BOOLEAN_OPTION_CMDSTATE_ID)
            {
                return;
            }
            string option = optionState.SelectedOption;
            if (option == FeatureCommandsRes.IDS_BOOL_JOIN)
            {
                mBooleanOption = BooleanOptions.JOIN;
            }
            else if (option == FeatureCommandsRes.IDS_BOOL_CUT)
            {
                mBooleanOption = BooleanOptions.CUT;
            }
            else if (option == FeatureCommandsRes.IDS_BOOL_INTERSECT)
            {
                mBooleanOption = BooleanOptions.INTERSECT;
            }
            else if (option == FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT)
            {
                mBooleanOption = BooleanOptions.NEWBODY_NEWCOMPONENT;
            }
        }

        /// <summary>
        /// Runs the command's request: the command fills it, the boolean option and tool-body data
        /// are set on it, the document processes it, and a run for real is then finished by
        /// PostProcessOnCommit.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            CreateAndPopulateRequestWithToolCreationData(preview);
            if (mRequest == null)
            {
                return;
            }

            mRequest.SetOperationTypeSurface(mbIsSurface);
            mRequest.SetBooleanOption(ToolRequestBooleanOption(mBooleanOption));
            mRequest.SetCreatingNewBody(mBooleanOption == BooleanOptions.NEWBODY_NEWCOMPONENT || NeedsSurfaceNewCompOptionState());
            mRequest.SetToolBodyOwnerCI(mToolBodyOccurencePath);
            if (mbCalDefaultUnionTarget)
            {
                // The occurrence the faces were picked in is the default body to join to or cut from.
                mRequest.SetUnionTarget(mToolBodyOccurencePath, null, false);
                mbCalDefaultUnionTarget = false;
            }

            Document.ProcessChangeRequest(mRequest, ref status);

            if (!preview)
            {
                PostProcessOnCommit(ref status);
            }
        }

        /// <summary>Draws the preview: the request runs as a preview when the inputs allow it.</summary>
        public virtual void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {
            if (ValidateInputsForRequest(true))
            {
                ExecuteRequest(true, ref status);
            }
        }

        /// <summary>The option number the tool-creating request takes (0 new solid, 1 join, 2 cut, 3 intersect).</summary>
        private static int ToolRequestBooleanOption(BooleanOptions option)
        {
            switch (option)
            {
                case BooleanOptions.JOIN:
                    return 1;
                case BooleanOptions.CUT:
                    return 2;
                case BooleanOptions.INTERSECT:
                    return 3;
                default:
                    return 0;
            }
        }
    }
}

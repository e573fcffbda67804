using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using WinForms = System.Windows.Forms;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    /// <summary>
    /// Interactor that attaches to the Edit3DAValueCommand to control
    /// mouse actions that affect the pushpin glyph's position, as well as
    /// managing HUD changes that affect the values stored in the Dimension.
    /// </summary>
    public class Freeway3DAEditValueInteractor : FreewayHUDCmdInteractor
    {
        private double mValue;
        private double mOriginalValue;
        private FIEdit3DARelationshipRequest mReq;

        private HUDRealValueState mOffsetDistanceCommandState;
        /// <summary>
        /// Shortcut to get command's dimension
        /// </summary>
        public Freeway3DADimension Dimension
        {
            get
            {
                return (Command as Edit3DAValueCommand).Dimension;
            }
        }
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="app">Freeway app</param>
        /// <param name="doc">active document</param>
        /// <param name="cmd">The owner command</param>
        public Freeway3DAEditValueInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
            IncrementPreviewWithUndo = true;
            IgnoreForRepeatCmd();
        }

        /// <summary>
        /// This routine is, during edits of dimensions that are 100% from
        /// REAL values rather than intersection stuff, checks to see if 
        /// the edit is > 5x the original width so we can increase the time
        /// it takes for updates to occur -- this
        /// stops the performance drag that occurs when the body is not simple
        /// enough to render the intersection very fast (what we know as 
        /// "falsy" intersect).
        /// </summary>
        /// <param name="hudController">The active HUD controller.</param>
        /// <returns></returns>
        private int AdjustInterval(HUDController hudController)
        {
            // Milliseconds between HUD updates; the long interval is used once the typed value
            // moves far from the starting value.
            int intervalDefault = 400;
            int intervalOver5x = 3000;

            double width = 0.0;

            bool bMeasure;

            try
            {
                if (Dimension.IsAngularDim == true)
                {
                    // The HUD text is parsed into width; any parse exception or failed parse falls
                    // back to the short interval.
                    bMeasure = hudController.GetAngleFromString(hudController.ActiveEditField.Value, ref width);
                }
                else
                {
                    bMeasure = hudController.GetLengthFromString(hudController.ActiveEditField.Value, ref width);
                }
            }
            catch (Exception)
            {
                return intervalDefault;
            }

            if (bMeasure == false)
            {
                return intervalDefault; // unexpected condition -- make the interval short
            }

            if (Dimension.IsAngularDim == true)
            {
                // Angles use an absolute change over pi/6 (30 degrees) instead of a ratio; e.g.
                // 1.0 rad to 1.6 rad is a change of 0.6 and gets 3000.
                if (Math.Abs(mOriginalValue - width) > (Math.PI / 6 ))
                {
                    return intervalOver5x;
                }
            }
            else
            {
                // e.g. an original of 10 gives the long interval above 50 or below 2; an original
                // of zero makes every positive value count as over.
                bool bOver = ((mOriginalValue * 5.0) < width) ? true : false;
                bool bUnder = ((mOriginalValue / 5.0) > width) ? true : false;

                if (bOver == true || bUnder == true)
                {
                    return intervalOver5x;
                }
            }

            return intervalDefault;
        }
        /// <summary>
        /// Startup for the interactor.
        /// </summary>
        public override void OnBegin()
        {
            // Read before base.OnBegin so AdjustInterval has the starting value even if the base
            // start-up triggers a HUD update.
            mOriginalValue = Dimension.Value;

            base.OnBegin();

            int precision;
            Freeway3DATwoLineAngularDim angularDim = Dimension as Freeway3DATwoLineAngularDim;

            if( null != angularDim )
            {                
                precision = FIDwgUtil.GetStylePrecision(true);
                HUDController.DimAngleEditHUDPrecision = (ushort)precision;
            }
            else
            {                
                precision = FIDwgUtil.GetStylePrecision(false);
                HUDController.DimLengthEditHUDPrecision = (ushort)precision;
            }

            HUDController.TimerIntervalDelegate = new HUDTimerIntervalDelegate(AdjustInterval);

            // Initial the HUD field
            HUDRealValueState realValueState = GetHUDRealValueState();

            if (null == realValueState)
                return;

            realValueState.HUDPosition = Dimension.RootToWorld(Dimension.ScreenPositioningPoint);
            realValueState.UnitType = Dimension.IsAngularDim ? UnitType.ANGLE : UnitType.DISTANCE;
            realValueState.Value = Dimension.Value;
            mValue = Dimension.Value;

            // Original edge data is cached before IsBeingEdited is set and the first poke sends a
            // request.
            Dimension.CacheOriginalEdgesInfo();

            if ( null != angularDim)
            {
                angularDim.CaculateAngleTextUV();
                angularDim.TextPositionBeforeEditing = angularDim.PointOnDimension;
            }

            Dimension.IsBeingEdited = true;

            (Command as Edit3DAValueCommand).AnchorSideofDimension(WinForms.Cursor.Position);
            Poke();
            ResetDimensionColor(true);
        }


        /// <summary>
        /// If end based on OK we indicate request was a success so its committed rather than reset.
        /// </summary>
        /// <param name="reason">Why are we ending.</param>
        public override void OnEnd(Interactor.ReasonsForEnding reason)
        {
            string re3DaDimCmd = null;
            if ((Command as FreewayCommand).CommandSpawnedStatus == FreewayCommand.SpawnedStatus.SPAWNEDBYOTHERCOMMAND)
            {
                re3DaDimCmd = Names.Commands.DimensionCommand;
            }

            // Commit only when an ExecuteRequest created the request and it succeeded.
            mbCommitOnEnd = (null != mReq) && mReq.Status.IsOK();


            base.OnEnd(reason);

            Edit3DAValueCommand edit3DADimCmd = Command as Edit3DAValueCommand;
            if (null != edit3DADimCmd)
            {
                if (null != edit3DADimCmd.PushpinGlyph)
                {
                    edit3DADimCmd.PushpinGlyph.Active = false;
                }
                // Clearing the command's interactor lets the next double-click start a fresh edit
                // instead of being swallowed.
                edit3DADimCmd.Interactor = null;
            }

            Dimension.IsBeingEdited = false;
            ResetDimensionColor(false);

            // HUD precisions are restored to the document length precision and an angle precision
            // of 1 after the style precision was used during editing.
            HUDController.DimLengthEditHUDPrecision = Document.Units.LengthDisplayPrecision;
            HUDController.DimAngleEditHUDPrecision = 1;

            // The selection is cleared before re-running the dimension command so it does not
            // start on the edited dimension.
            if (null != re3DaDimCmd)
            {
                Application.ActiveDocument.SelectionSet.Clear();
                Application.CommandManager.Commands[re3DaDimCmd].Execute();
            }

            // Dropped so the next edit builds a new request for its own dimension.
            mReq = null;

            return;
        }
        /// <summary>
        /// Relay back to command so that command knows that interactor is suspended.
        /// </summary>
        public override void OnSuspend()
        {
            (Command as Edit3DAValueCommand).Suspend = true;
            base.OnSuspend();
        }
        /// <summary>
        /// Relay back to command so that command knows that interactor has resumed.
        /// </summary>
        public override void OnResume()
        {
            (Command as Edit3DAValueCommand).Suspend = false;
            base.OnResume();
        }
        /// <summary>
        /// All 3da dims are a green-ish color, not cached in the display node, so we
        /// reset the display node to that color both during the request and then after
        /// to show that it's not being edited.
        /// </summary>
        /// <param name="bFade"></param>
        private void ResetDimensionColor(bool bFade)
        {
            FreewayDocument freewayDocument = Document as FreewayDocument;
            if (null != freewayDocument)
            {
                FreewayComponent freewayComponent = freewayDocument.ActiveComponent as FreewayComponent;
                if (null != freewayComponent)
                {
                    foreach (FreewayAnnotationPlane annotationPlane in freewayComponent.AnnotationPlanes)
                    {
                        foreach (Freeway3DADimension dim in annotationPlane.Freeway3DADimensions)
                        {
                            // Locked dimensions are not faded when editing starts, but every
                            // dimension has its fade cleared when editing ends.
                            bool bLocked = dim.Locked;
                            //If the Dimension is locked, we don't unlock it because it was locked before editing
                            if (bFade == false)
                            {
                                dim.FadeColor = bFade;
                            }
                            else
                            {
                                // fade dimension because it is being edited
                                if (bLocked != true)
                                {
                                    dim.FadeColor = bFade;
                                }
                            }
                            dim.UpdateDimensionDisplayNode(UpdateFlags.UPDATE_DISPLAY_NODE_ONLY);
                        }
                    }
                    freewayDocument.Draw();
                }
            }
        }
        /// <summary>
        /// Move the HUD to position over the dimension's end point when the glyph is dragged.
        /// </summary>
        /// <param name="pos">Position on the current end of the Dimension's main line.</param>
        public void SetHUDPosition(Point3d pos)
        {
            HUDRealValueState realValueState = GetHUDRealValueState();
            if (realValueState != null)
            {
                realValueState.Value = mValue;
                realValueState.HUDPosition = pos;
            }
        }
        /// <summary>
        /// Creates the HUD state that holds the edited value.
        /// </summary>
        protected override void CreateCommandStates()
        {
            mOffsetDistanceCommandState = new HUDRealValueState(Application, this);

            AddCommandState(mOffsetDistanceCommandState);
        }
        /// <summary>
        /// Overriden to get at internal values from the HUD.
        /// </summary>
        /// <param name="sender">HUD State</param>
        /// <param name="cmdEventArgs">Event args, internal values.</param>
        public override void CommandStateEventSink(Object sender,
                                                   CommandStateEventArgs cmdEventArgs)
        {
            RealValueCommandStateEventArgs realValueArgs = cmdEventArgs as RealValueCommandStateEventArgs;
            if (realValueArgs != null)
            {
                switch (realValueArgs.mChangeContext)
                {
                    // Height input
                    case RealValueCommandStateEventArgs.RealValueChangeContext.PROCESSVALUE:
                        mValue = realValueArgs.mValue;
                        break;

                    case RealValueCommandStateEventArgs.RealValueChangeContext.ENDEDIT: // Escape or click button pressed.
                        mValue = realValueArgs.mValue;
                        // If the field is not being typed in, ENDEDIT commits and ends at once;
                        // otherwise only the value is kept.
                        if (HUDController.ActiveEditField.Editing == false)
                        {
                            // User did not click edit field
                            ApplyAndEndCommand();
                        }
                        break;

                    case RealValueCommandStateEventArgs.RealValueChangeContext.CANCELEDIT:
                        CancelAndEndCommand();
                        break;
                }
            }
            return;
        }
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Since the HUDPlaceManager does validation for us, we don't need to
            // worry about user entering bad datail because it will not get past these
            // checks.

            return true;
        }
        /// <summary>
        /// Sends the edit request with the value from the HUD.
        /// </summary>
        /// <param name="preview"></param>
        /// <param name="status"></param>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            FreewayDocument freewayDoc = Document as FreewayDocument;

            if (null == mReq)
            {
                mReq = BodyMod3DAUtil.GetEditRelationshipRequest(Dimension, freewayDoc, true);
            }

            //mValue holds data retrieved from hud, it's a dummy value used during interaction
            if (null != mReq && mValue > 0.0)
            {
                Point3d pt;
                double scale;
                pt = Dimension.ScreenPositioningPoint;
                scale = GetDimensionScaleFactor(Dimension);

                // The HUD value is in displayed units; dividing by the reference transform scale
                // gives model units, e.g. 20 shown under a scale of 2 sends 10.
                mReq.Value = mValue / scale;
                mReq.Preview = preview;

                freewayDoc.ProcessChangeRequest(mReq, ref status);


                Point3d endPt = Dimension.ScreenPositioningPoint;
                // The HUD and the cached indicator edges follow only when the request moved the
                // dimension's positioning point.
                if (pt.isEqualTo(endPt, Tol.defaultTol) == false)
                {
                    SetHUDPosition(Dimension.RootToWorld(endPt));
                    Dimension.CacheIndicatorEdgeInfo();
                    Dimension.UpdateFromReferences();
                }

                Document.Draw();
            }
        }
        public void Poke()
        {
            HUDRealValueState realValueState = GetHUDRealValueState();
            if (null != realValueState)
            {
                realValueState.Poke();
            }
        }
        private double GetDimensionScaleFactor(Freeway3DADimension dim)
        {
            //Determine if the dimension is scaled
            double scale = 1;
            if (null == dim)
                return scale;

            Matrix3d testTransform = dim.GetDimensionRefTransform();
            if (false == testTransform.isIdentity())
            {
                // Scale value should be the square root of the sum of the squares of the first 3 elements of the transform's matrix array
                scale = System.Math.Sqrt((testTransform[0] * testTransform[0]) + (testTransform[1] * testTransform[1]) + (testTransform[2] * testTransform[2]));
            }
            return scale;
        }
        private HUDRealValueState GetHUDRealValueState()
        {
            HUDRealValueState realValueState = null;
            // Returns the first HUD real value state, or null before CreateCommandStates has run.
            foreach (FreewayCommandState cmdState in mCommandStates)
            {
                if (cmdState is HUDRealValueState)
                {
                    realValueState = cmdState as HUDRealValueState;
                    break;
                }
            }
            return realValueState;
        }

    }
}

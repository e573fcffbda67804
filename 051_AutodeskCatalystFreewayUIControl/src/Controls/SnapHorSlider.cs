using System;
using System.Drawing;
using System.Text.RegularExpressions;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Localization;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using static Autodesk.Catalyst.Components.Display.Geometry.Text;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.OverlayControls.ScaleBar;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.PlugIns.ACSupport;
using Autodesk.Catalyst.Freeway.Components.Application;
using Autodesk.Catalyst.Freeway.PlugIns.Settings;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Commands;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;
using Attribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;
using Node = Autodesk.Catalyst.Components.Display.Scene.Node;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    /// <summary>
    /// Horizontal slider whose value is shown in an editable box drawn below it; the slider art is
    /// swapped for dimmed images while application snapping is off.
    /// </summary>
    class SnapHorSlider : HorizontalSlider
    {
        private const int mYGap = 5;
        private const int mInitialDisplacement = 0;
        /// <summary>
        /// Fixed size of the value box; Bounds and the drag handlers re-place the box using this
        /// size, so it keeps 54x20 wherever the slider moves.
        /// </summary>
        Size mEditCtrlSize = new Size(54, 20);
        Bitmap mSliderDefault = null;
        Bitmap mSliderHighlight = null;
        private bool mFreeMode = true;
        private bool mIsSnapCached = false;
        private double mCachedSnap = 0;
        private FwEditControl mEditControl;
        #region Constructor

        /// <summary>
        /// Constructor for the SnapHorSlider
        /// </summary>
        /// <param name="parentHud">HUD the slider belongs to</param>
        public SnapHorSlider(HeadsUpDisplay parentHud) : base(parentHud)
        {
            // set the edit control for showing the position text
            mEditControl = new FwEditControl(parentHud);
            mEditControl.Extents = new Rectangle(0, 0, mEditCtrlSize.Width, mEditCtrlSize.Height);
            mEditControl.SizeFixed = true;
            mEditControl.Readonly = false;

            mEditControl.Border = new Margins(1, 1, 1, 1);
            mEditControl.Alignment = TextAlignment.Center;
            mEditControl.VerticalAlignment = VerticalTextAlignment.Center;
            mEditControl.MaxWidth = 54;

            mEditControl.Padding = new Margins(3, 3, 3, 3);
            mEditControl.SetSelectable(true);         

            // setting the displacement ratio as this is a horizontal slider
            DisplacementRatio = 0.00;
        }
        #endregion
        #region Public Methods
        public void Terminate()
        {
        }
        #endregion
        #region Public Properties

        public override double Value
        {
            get
            {
                return GetHUDValue();
            }
        }

        #endregion

        protected override Rectangle Bounds
        {
            set
            {
                base.Bounds = value;
                // Centres the box under the slider and mYGap below it, e.g. Position.X 100, slider
                // width 20 and box width 54 gives 100 - 27 + 10 = 83.
                Point pt = new Point(Position.X - mEditControl.Extents.Width / 2 + Bounds.Width / 2, Position.Y + Bounds.Height + mYGap);
                mEditControl.Extents = new Rectangle(pt, mEditCtrlSize);
            }
        }

        internal bool IsFreeMode
        {
            set
            {
                // Leaving free mode records the current value as the snap; entering it stores -1,
                // which CachedSnap reads as "nothing cached".
                mFreeMode = value;
                if (!value)
                {
                    CachedSnap = Value;
                }
                else
                {
                    CachedSnap = -1;
                }
            }

            get { return mFreeMode; }
        }

        internal double CachedSnap
        {
            set
            {
                mCachedSnap = value;
                // Any negative value clears the cached flag, so -1 and every other negative mean
                // "no snap cached".
                if (mCachedSnap >= 0)
                {
                    mIsSnapCached = true;
                }
                else
                {
                    mIsSnapCached = false;
                }
            }
            get { return mCachedSnap; }
        }

        private void SetHUDText(string text)
        {
            mEditControl.Text = text;
        }

        #region HUD Overrides

        public HeadsUpDisplayItem GetHitItem(System.Drawing.Point point)
        {
            HeadsUpDisplayItem hitItem = null;

            // Only the value box is hit-tested here; a point on the slider itself returns null.
            if (mEditControl.Extents.Contains(point))
                hitItem = this.mEditControl;

            return hitItem;
        }
        #endregion
        public bool Occupies(Point point)
        {
            return mEditControl.Extents.Contains(point);
        }

        #region Event handlers

        /// <summary>
        /// Event handler for the end edit event of the edit control
        /// </summary>
        /// <param name="sender">edit control</param>
        /// <param name="args"></param>
        void mEditControl_TextEndEdit(object sender, EventArgs args)
        {
            string text;
            text = mEditControl.Text;
            // this is to handle the case when user clicks some where else without modifying any text
            // otherwise, system will throw an exception
            if (sender == null || text == null || sender != mEditControl)
                return;

            // this is to take care the case when user enters an invalid value
            double dblNewValue = GetHUDValue();

            // get the max possible value
            SnapBar hud = this.HeadsUpDisplay as SnapBar;
            // Out-of-range input is clamped to the scale interval, and the box is rewritten so it
            // shows the value actually used.
            if (dblNewValue > hud.ScaleInterval.upper)
            {
                dblNewValue = hud.ScaleInterval.upper;
                SetHUDText(dblNewValue.ToString());
            }
            else if (dblNewValue < hud.ScaleInterval.lower)
            {
                dblNewValue = hud.ScaleInterval.lower;
                SetHUDText(dblNewValue.ToString());
            }

            // update the control
            UpdateValue(dblNewValue);
            // Typing a value leaves free mode, which caches the newly entered value as the snap.
            IsFreeMode = false;

        }

        /// <summary>
        /// Event handler for the global application settings change
        /// Need to for the snap settings, so that we can change the appearance
        /// of the hud control
        /// </summary>
        /// <param name="context">context of the event</param>
        void ApplicationEvents_OnApplicationEventSettingsChanged(ApplicationEventSettingsContext context)
        {
            // if the event is generated for snap setting, need to change the appearance of the hud control
            if (context != null && (context is ApplicationEventSettingsContext))
            {
                // The images follow SketchSettings only; settings changes of any other type are
                // ignored.
                ApplicationEventSettingsContext ae = context as ApplicationEventSettingsContext;

                if (ae.Settings is SketchSettings)
                {
                    // change the HUD control appearance based on the snap setting
                    SetImagesAsPerSnapSetting((ae.Settings as SketchSettings).SnappingEnabled);

                    HeadsUpDisplay.Application.ActiveDocument.Draw();
                }
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Private method to set the images of the control as per the snap setting
        /// </summary>
        /// <param name="bSnap">current state of snap in the application</param>
        private void SetImagesAsPerSnapSetting(bool bSnap)
        {
            if (bSnap)
            {
                this.ImageDefault = mSliderDefault;
                this.ImageForHighlight = mSliderHighlight;
            }
            else
            {
                this.ImageDefault = Statics.SnapHorSliderDimDefault;
                this.ImageForHighlight = Statics.SnapHorSliderDimHighlight;
            }

            this.Invalidate();
            this.HeadsUpDisplay.Application.ActiveDocument.Draw();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Public method to show the control. Just adds the event handlers
        /// </summary>
        internal void Show()
        {
            if (mEditControl != null)
            {
                // store the images, so that it can be edited later
                if (mSliderDefault == null)
                {
                    mSliderDefault = this.ImageDefault as Bitmap;
                }

                if (mSliderHighlight == null)
                {
                    mSliderHighlight = this.ImageForHighlight as Bitmap;
                }

                // current state of snap in the application
                SketchSettings sketchSettings =
                    HeadsUpDisplay.Application.Settings[SketchSettings.UniqueId] as SketchSettings;

                // change the HUD control appearance based on the snap setting
                if (sketchSettings != null)
                {
                    SetImagesAsPerSnapSetting(sketchSettings.SnappingEnabled);
                }

                // need to add events to the edit control
                mEditControl.TextEndEdit += new EventHandler(mEditControl_TextEndEdit);

                // need to add events to the global application events
                // for snapping
                HeadsUpDisplay.Application.ApplicationEvents.OnApplicationEventSettingsChanged +=
                    new ApplicationEventSettingChangedHandler(ApplicationEvents_OnApplicationEventSettingsChanged);

            }
        }

        /// <summary>
        /// Public method to hide the control. Removes all the event handlers
        /// </summary>
        internal void Hide()
        {
            if (mEditControl != null)
            {
                // remove the events added for the control
                mEditControl.TextEndEdit -= new EventHandler(mEditControl_TextEndEdit);
                this.HeadsUpDisplay.Application.ApplicationEvents.OnApplicationEventSettingsChanged -= new ApplicationEventSettingChangedHandler(ApplicationEvents_OnApplicationEventSettingsChanged);
                // The value box is shrunk to zero size rather than removed.
                mEditControl.SetSize(new Size(0, 0));
            }
        }

        /// <summary>
        /// Draw the edit control and other parts of the HUD which are external to the
        /// base class
        /// </summary>
        /// <param name="context">hud context</param>
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            if (context != null)
            {
                base.Draw(context);
                ModelHeadsUpDisplayDrawContext modelContext = context as ModelHeadsUpDisplayDrawContext;

                if (modelContext != null)
                {
                    // The value box is drawn with the HUD overlay attributes pushed, and each one
                    // is popped afterwards so that the context's attribute stack comes back
                    // balanced.
                    Attributes attributes = DefaultAttributes();
                    foreach (Attribute attribute in attributes)
                    {
                        modelContext.PushAttribute(attribute);
                    }
                    mEditControl.Draw(context);
                    foreach (Attribute attribute in attributes)
                    {
                        modelContext.PopAttribute();
                    }
                }
            }
        }

        #endregion      

        #region SelectionOverloaded Events
        protected override void OnSelectionEventDragMove(DragEventContext context)
        {
            // check for the context for Handeled.
            // for  valid document
            if (!context.Handled &&
                context.Document == this.HeadsUpDisplay.Document && mIsDragging)
            {
                base.OnSelectionEventDragMove(context);
                // The box follows the slider during the drag and shows the live position text.
                Point pt = new Point(Position.X - mEditControl.Extents.Width / 2 + Bounds.Width / 2, Position.Y + Bounds.Height + mYGap);
                mEditControl.Extents = new Rectangle(pt, mEditCtrlSize);
                SnapBar hud = this.HeadsUpDisplay as SnapBar;
                if (hud != null)
                {
                    SetHUDText(hud.GetSliderPosString());
                }
            }
        }

        /// <summary>
        /// Method to detect Mouse Drag End event and call the base class handler
        /// </summary>
        /// <param name="ctx">drag event context</param>
        protected override void OnSelectionEventDragEnd(DragEventEndContext ctx)
        {
            // check for the context for Handeled.
            // for  valid document
            if (ctx != null && !ctx.Handled &&
                 mIsDragging &&
                 ctx.Document == this.HeadsUpDisplay.Document)
            {
                base.OnSelectionEventDragEnd(ctx);
                Point pt = new Point(Position.X - mEditControl.Extents.Width / 2 + Bounds.Width / 2, Position.Y + Bounds.Height + mYGap);
                mEditControl.Extents = new Rectangle(pt, mEditCtrlSize);
                SnapBar hud = this.HeadsUpDisplay as SnapBar;

                if (hud != null)
                {
                    SetHUDText(hud.GetSliderPosString());
                    // Ending a drag leaves free mode, caching the dropped position as the snap.
                    IsFreeMode = false;
                }

            }
        }
        #endregion

        #region Slider Overloaded Methods

        public override int GetBufferHeight()
        {
            // total height = height of the slider + buffer for gap + height of the text area + extra gap as needed
            return Bounds.Height + mYGap + mEditCtrlSize.Height + 10;
        }

        /// <summary>
        /// Update based on ratio;  Called to update slider bounds based on the new max and min value
        /// (Called by the Heads up display when the min and max value might have changed)
        /// As the new position in this method is relative to the conection point, we need to update the
        /// Position as per the new bounds
        /// </summary>
        public override void UpdateFromDispRatio()
        {
            // update the slider bounds first
            UpdateBounds();

            SnapBar hud = this.HeadsUpDisplay as SnapBar;
            if (hud != null)
            {
                SetHUDText(hud.GetSliderPosString());
            }
        }

        /// <summary>
        /// Update the slider based upon the new value
        /// </summary>
        /// <param name="newVal">new value of the slider</param>
        public override void UpdateValue(double newVal)
        {
            SnapBar hud = this.HeadsUpDisplay as SnapBar;

            if (hud != null)
            {
                base.UpdateValue(newVal);
                UpdateBounds();

                // only difference from case "Update Hud from position": as the value is changed from input
                // also need to update the hud text
                SetHUDText(hud.GetFormattedString(newVal));
                // The SnapBar is notified only after the text has been updated, so it sees the new
                // value in the box.
                hud.UpdateSliderValue();
            }
        }

        #endregion

        # region Snap and LIV edit utilities
        public override void UpdateFromValue()
        {
            // The value is read back from the box text and not from the slider position.
            double snapVal = GetHUDValue();
            SnapBar hud = this.HeadsUpDisplay as SnapBar;
            if (hud != null)
            {
                snapVal = ModifySnapValue(snapVal);
                UpdateValue(snapVal);
            }

            return;
        }

        /// <summary>
        /// this little function allows to modify the snap value of the HUD from the edit control
        /// </summary>
        /// <param name="inpVal">slider value</param>
        /// <returns></returns>
        private double ModifySnapValue(double inpVal)
        {
            SnapBar hud = this.HeadsUpDisplay as SnapBar;
            // When no snap is cached, the result is always the scale's upper bound, whatever the
            // input is.
            double retVal = hud.ScaleInterval.upper;
            if (mIsSnapCached)
            {
                if (CachedSnap >= 0.0 && CachedSnap <= hud.ScaleInterval.upper)
                {
                    retVal = CachedSnap;
                }
                else if (inpVal == hud.ScaleInterval.upper)
                {
                    retVal = inpVal;
                }
                else
                {
                    // Reached only when the cached snap lies above the upper bound, and the input
                    // is not already exactly at that bound.
                    retVal = CrunchValue(CachedSnap);
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method changes the snap value of the HUD based upon the value entered in the edit control
        /// </summary>
        /// <param name="inpVal">slider value</param>
        /// <returns></returns>
        private double CrunchValue(double inpVal)
        {
            SnapBar hud = this.HeadsUpDisplay as SnapBar;
            double retVal = inpVal;
            int div = 10;
            int remainder = 0;
            double rndOff = Math.Round(inpVal, 0);
            if (rndOff == inpVal)
            {
                div = 2;
                // DivRem returns the integer quotient, so retVal is exact here because the
                // remainder was checked before the value is kept.
                retVal = Math.DivRem((int)inpVal, div, out remainder);
                if (remainder != 0)
                {
                    div = 3;
                    retVal = Math.DivRem((int)inpVal, div, out remainder);
                    if (remainder != 0)
                    {
                        div = 5;
                        retVal = Math.DivRem((int)inpVal, div, out remainder);
                        if (remainder != 0)
                        {
                            div = 10;
                        }
                    }
                }
            }
            if (div == 10)
            {
                retVal = inpVal * (Math.Pow(10.0, -1.0));
            }

            if (hud.ScaleInterval.upper < retVal)
            {
                retVal = CrunchValue(retVal);
            }
            return retVal;
        }

        /// <summary>
        /// method to get the current string in the HUD text box and convert it to volume
        /// </summary>
        /// <returns></returns>
        private double GetHUDValue()
        {
            double hudValue;
            // this is to handle if the edit control contains invalid string

            try
            {
                bool bIsValid = this.ParseStringToDocumentUnitValue(mEditControl.Text, out hudValue);
                if (!bIsValid)
                {
                    // Fallback parse: every character except digits and dots is stripped, so "12
                    // mm" gives 12. Text with two dots or no digits fails to parse and the catch
                    // below returns 0.
                    string temp = string.Join(null, Regex.Split(mEditControl.Text, @"[^.\d]"));
                    hudValue = double.Parse(temp);
                }
            }
            catch
            {
                hudValue = 0.0;
            }

            return hudValue;
        }
        #endregion

        #region Slider utilities
        private bool ParseStringToDocumentUnitValue(string str, out double outValue)
        {
            bool valid = false;
            outValue = 0.0;

            double nativeValue = 0.0;
            valid = this.HeadsUpDisplay.Document.Units.GetValueFromString(str, UnitType.Length, ref nativeValue);
            if (valid)
            {
                // The parsed value is in the document's native length unit and is converted into
                // the display unit that the box shows.
                outValue = this.HeadsUpDisplay.Document.Units.ConvertLengthUnit(nativeValue,
                                                                                     LengthUnit.Default,
                                                                                     HeadsUpDisplay.Document.Units.LengthDisplayUnit
                                                                                    );
            }
            return valid;
        }

        /// <summary>
        /// Method to return the default attributes; Usually used by objects contained by this Hud
        /// </summary>
        /// <returns>list of attributes</returns>
        private Attributes DefaultAttributes()
        {
            Attributes attributes = new Attributes((Node)null);

            // The attributes put the box on the top depth layer, unclipped, at pixel scale 1, and
            // drawn only temporarily.
            DepthLayerAttribute depthLayerAttribute = new DepthLayerAttribute(255);
            ViewPlacementAttribute viewPlacemetAttribute = new ViewPlacementAttribute();
            ClipabilityAttribute clipabilityAttribute = new ClipabilityAttribute(false);
            PixelScalingAttribute pixelScalingAttribute = new PixelScalingAttribute(1.0f);
            LongevityAttribute longevityAttribute = new LongevityAttribute(LongevityAttribute.Durations.Temporary);

            attributes.Add(viewPlacemetAttribute);
            attributes.Add(depthLayerAttribute);
            attributes.Add(clipabilityAttribute);
            attributes.Add(pixelScalingAttribute);
            attributes.Add(longevityAttribute);

            return attributes;
        }
        #endregion
    }
}

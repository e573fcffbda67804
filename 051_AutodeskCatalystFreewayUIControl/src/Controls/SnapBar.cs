/*
 * Scale bar whose slider is a SnapHorSlider used to pick a snap distance. Show and Hide pass
 * visibility on to the slider and attach or detach a handler for the FreewayDocument units change
 * event. Hit testing and occupancy fall back to the slider when the bar itself misses. Choosing a
 * unit from the units menu runs the set-units command, and the units change handler reselects the
 * menu item, converts the cached snap value and redraws.
 */
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.ScaleBar;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Document = Autodesk.Catalyst.Components.Framework.Objects.Document;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class SnapBar : UnitControlScaleBar
    {
        public SnapBar(Autodesk.Catalyst.Components.Framework.Objects.Application application) : base(application) { }

        public void Terminate()
        {
            if (Slider is SnapHorSlider)
            {
                (Slider as SnapHorSlider).Terminate();
            }
        }

        /// <summary>
        /// Uses the SnapHorSlider's Value when present, otherwise the base slider position.
        /// </summary>
        public double GetCurrentWorldSnapDist()
        {
            Document document = base.Application.ActiveDocument;
            double snapDist = GetCurrentSliderPos();

            if (Slider is SnapHorSlider)
            {
                snapDist = (Slider as SnapHorSlider).Value;
            }

            return snapDist;
        }

        /// <summary>
        /// Example: an interval of length 10 split into 5 divisions gives 2.
        /// </summary>
        public double GetSmallestDivisionDist()
        {
            return ScaleInterval.length / NumScaleDivisions;
        }

        /// <summary>
        /// Creates the slider only once; later calls keep the same instance and its cached snap.
        /// </summary>
        protected override void CreateSlider()
        {
            if (mSlider == null)
            {
                mSlider = new SnapHorSlider(this);
            }
        }

        public override void Show()
        {
            base.Show();

            if (Slider is SnapHorSlider)
            {
                (Slider as SnapHorSlider).Show();
            }

            // Each Show attaches the handler again, so Show and Hide must alternate or the handler
            // runs more than once per change.
            if (Document != null && Document is FreewayDocument)
            {
                (Document as FreewayDocument).UnitsChangeEvent += new UnitsChangeEventHandler(SnapBar_UnitsChangeEvent);
            }
        }

        public override void Hide()
        {
            // Detached before hiding so a hidden bar no longer reacts to unit changes.
            if (Document != null && Document is FreewayDocument)
            {
                (Document as FreewayDocument).UnitsChangeEvent -= new UnitsChangeEventHandler(SnapBar_UnitsChangeEvent);
            }

            if (Slider is SnapHorSlider)
            {
                (Slider as SnapHorSlider).Hide();
            }

            base.Hide();
        }

        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            HeadsUpDisplayItem hudItem = base.GetHitItem(point);

            if (hudItem == null)
            {
                // Relies on Slider being a SnapHorSlider, as CreateSlider makes it.
                hudItem = (Slider as SnapHorSlider).GetHitItem(point);
            }

            return hudItem;
        }

        public override bool Occupies(Point screenPosition, ref Point localPosition)
        {
            bool occupied = base.Occupies(screenPosition, ref localPosition);

            if (!occupied)
            {
                // The slider tests screen coordinates only, so on a hit the screen point itself is
                // handed back as the local position.
                occupied = (Slider as SnapHorSlider).Occupies(screenPosition);
                if (occupied)
                {
                    localPosition = screenPosition;
                }
            }

            return occupied;
        }

        protected override void UpdateSliderLocation()
        {
            SnapHorSlider sl = Slider as SnapHorSlider;
            if (sl != null)
            {
                // In free mode the slider is placed from its position like a plain scale bar;
                // otherwise it recomputes its location from its snap value.
                if(sl.IsFreeMode)
                {
                    base.UpdateSliderLocation();
                }
                else
                {
                    sl.UpdateFromValue();
                }
            }
        }

        internal void UpdateSliderValue()
        {
            if (base.Application != null && base.Document != null)
            {
                // Sends the current value and displacement only when both application and document
                // are set.
                FireSliderUpdated(new ScaleBarEventContext(base.Application, base.Document, Slider.Value, SliderDisplacement));
            }
        }

        protected override void OnGlyphSelectionEvent(GlyphSelEventContext context)
        {
            // Ignores selection of the units menu's own glyph and only handles its unit entries.
            if (context != null && context.ID != mUnitsMenu.GlyphHdlItem.UniqueIdentifier)
            {
                DisplayLengthUnit newScaleUnit = GetUnitFromString(context.ID);
                LengthUnit newDisplayUnit = ModelUnits.GetLengthUnit(newScaleUnit);

                // Assumes the window's document is a ModelDocument.
                LengthUnit curDisplayUnit = (Window.Document as Catalyst.Components.Model.Objects.ModelDocument).Units.LengthDisplayUnit;
                // The document is changed only when the chosen entry maps to a different length
                // unit.
                if (newDisplayUnit != curDisplayUnit)
                {
                    Catalyst.Components.Framework.Objects.Units newUnits = new Catalyst.Components.Framework.Objects.Units(Document);
                    newUnits.LengthDisplayUnit = newDisplayUnit;

                    // The document change is made by the command, with the new units passed as its
                    // context, and the UI is refreshed afterwards.
                    Catalyst.Components.Framework.Objects.Command cmd = base.Application.CommandManager.Commands[Names.Commands.SetDocumentUnitsCommand];
                    cmd.ExecuteContext = newUnits;
                    cmd.Execute();

                    base.Application.CommandManager.UpdateUI();
                    // The combined unit entry is reselected and the scale rebuilt here explicitly.
                    if (newScaleUnit == DisplayLengthUnit.UnitsPlusMustInch)
                    {
                        mUnitsMenu.SelectItem(((int)newScaleUnit).ToString());

                        UpdateScale();
                    }
                }
                else
                {
                    // When the length unit already matches, only the MustIn and UnitsPlusMustInch
                    // entries change the menu selection and rescale; other entries do nothing.
                    if (newScaleUnit == DisplayLengthUnit.MustIn || newScaleUnit == DisplayLengthUnit.UnitsPlusMustInch)
                    {
                        mUnitsMenu.SelectItem(((int)newScaleUnit).ToString());

                        UpdateScale();
                    }
                }
            }
        }

        private void SnapBar_UnitsChangeEvent(FreewayDocument freewayDoc, Catalyst.Components.Framework.Objects.Units oldUnits, Catalyst.Components.Framework.Objects.Units newUnits)
        {
            // Events from other documents are ignored.
            if (freewayDoc == base.Document)
            {
                mUnitsMenu.SelectItem(((int)newUnits.LengthDisplayUnit).ToString());

                if (Slider is SnapHorSlider && !(Slider as SnapHorSlider).IsFreeMode)
                {
                    // we need to update this cached snap value to the new display units
                    double newDur = base.Application.ActiveDocument.Units.ConvertLengthUnit((Slider as SnapHorSlider).CachedSnap, oldUnits.LengthDisplayUnit, newUnits.LengthDisplayUnit);
                    (Slider as SnapHorSlider).CachedSnap = newDur;
                }

                // Rebuilds the scale for the new unit and redraws the document so the change shows
                // at once.
                UpdateScale();
                freewayDoc.Draw();
            }
        }
    }
}

// Stand-in for the modeller's command layer: the heads-up display of a running interactor, which
// holds the menu it shows.
namespace Autodesk.Catalyst.Freeway.CommandFramework.HUDControls
{
    public class HUDController
    {
        public HUDController(FreewayCmdInteractor interactor)
        {
            Interactor = interactor;
        }

        public FreewayCmdInteractor Interactor { get; private set; }

        /// <summary>The menu shown, or null.</summary>
        public FreewayHUDContextMenu ShownMenu { get; set; }

        /// <summary>The prompt the display shows.</summary>
        public string PromptText { get; set; }

        /// <summary>The descriptive fields under the prompt.</summary>
        public HUDFields DescriptorFields { get; } = new HUDFields();

        private HUDEditField mActiveEditField;

        /// <summary>The edit field a value is typed in (the display shows one while its interactor runs).</summary>
        public HUDEditField ActiveEditField
        {
            get { return mActiveEditField ?? (mActiveEditField = new HUDEditField(Interactor.Application)); }
            set { mActiveEditField = value; }
        }

        /// <summary>The window the display shows in: the interactor's document's window.</summary>
        public Autodesk.Catalyst.Components.Framework.Objects.Window ActiveWindow
        {
            get { return Interactor.Document == null ? null : Interactor.Document.DefaultWindow; }
        }

        /// <summary>Decimal places the edit field shows for a length and for an angle.</summary>
        public ushort DimLengthEditHUDPrecision { get; set; }
        public ushort DimAngleEditHUDPrecision { get; set; }

        /// <summary>Gives the milliseconds between the display's updates, or null for the default.</summary>
        public HUDTimerIntervalDelegate TimerIntervalDelegate { get; set; }

        /// <summary>Reads a length typed in the field (a plain number in document units here).</summary>
        public bool GetLengthFromString(string text, ref double value)
        {
            return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out value);
        }

        /// <summary>Reads an angle typed in the field (degrees), as radians.</summary>
        public bool GetAngleFromString(string text, ref double value)
        {
            double degrees;
            if (!double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out degrees))
                return false;
            value = degrees * System.Math.PI / 180.0;
            return true;
        }
    }
}

/*
 * Toggles the adaptive performance flag in the display settings and mirrors it in the command's
 * pressed state. The constructor and OnUpdateUI copy the setting into Pressed, so the button
 * follows changes made elsewhere; OnExecute flips Pressed, writes it back to the settings and
 * redraws the active document when there is one.
 */
using Commands = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands;
using Autodesk.Catalyst.Components.Display.VectorDraw;
using Autodesk.Catalyst.Components.Display.VectorDraw.OpenGL;
using Autodesk.Catalyst.Components.Display.VectorDraw.OpenGL.Utility;
using Autodesk.Catalyst.Components.Display.PlugIn;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using DisplaySettings = Autodesk.Catalyst.Components.Interfaces.Names.Settings.DisplaySettings;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class ToggleAdaptivePerformanceCommand : FreewayCommand
    {
        public ToggleAdaptivePerformanceCommand(Application application)
            : base(application)
        {
            // Without display settings, Pressed keeps its default.
            Settings settings = Application.ApplicationInstance.Settings[DisplaySettings.UniqueIdentifier] as Settings;
            if (null != settings)
            {
                Pressed = settings.AdaptivePerformance;
            }
            FocusReset = false;
        }

        public override string UniqueIdentifier
        {
            get { return Commands.ToggleAdaptivePerformanceCommand; }
        }

        protected override void OnExecute()
        {
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;

            // Pressed is flipped first and then written, so the setting ends equal to the new
            // button state; e.g. pressed true becomes false in both.
            Pressed = !Pressed;
            Settings settings = Application.ApplicationInstance.Settings[DisplaySettings.UniqueIdentifier] as Settings;
            settings.AdaptivePerformance = Pressed;
            if (null != doc)
            {
                ((Document)doc).Draw();
            }
        }

        public override void OnUpdateUI()
        {
            Settings settings = Application.ApplicationInstance.Settings[DisplaySettings.UniqueIdentifier] as Settings;
            if (null != settings)
            {
                // When the display settings are missing, Pressed keeps its last value.
                Pressed = settings.AdaptivePerformance;
            }

            base.OnUpdateUI();
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.GeneralCommand;
        }
    }
}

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
    }
}

// Stand-in for the modeller's command layer: the descriptive fields of the heads-up display (an
// information line under the prompt).
namespace Autodesk.Catalyst.Freeway.CommandFramework.HUDControls
{
    public class HUDFields
    {
        /// <summary>The information line.</summary>
        public string InformationText { get; private set; }

        public void SetInformationText(string text)
        {
            InformationText = text;
        }

        /// <summary>Redraws the fields (this stand-in draws nothing).</summary>
        public void Update()
        {
        }
    }
}

// Stand-in for the modeller's command layer: the heads-up edit field a value is typed in, at a
// screen position; its owner is the heads-up window that holds it (the field itself here).
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.HUDControls
{
    public class HUDEditField : HeadsUpDisplay
    {
        public HUDEditField(Application application)
            : base(application)
        {
            Owner = this;
        }

        /// <summary>The text typed in the field.</summary>
        public string Value { get; set; }

        /// <summary>True while the user types in the field.</summary>
        public bool Editing { get; set; }

        public HUDEditField Owner { get; set; }

        public Point Position { get; set; }

        public Size Size { get; set; } = new Size(80, 20);
    }
}

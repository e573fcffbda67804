// Stand-in for the modelling framework: a control object of the ribbon/menu/toolbox model (implemented by the controls part).
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Objects
{
    public interface IControl
    {
        bool Enabled { get; set; }

        bool Visible { get; set; }

        string Text { get; set; }

        /// <summary>The host's UI controls that show this control object.</summary>
        Set<object> UnderlyingControls { get; }

        Icon Icon { set; }

        /// <summary>What the host's UI layer does for the control.</summary>
        ISupportForControl Support { get; }
    }
}

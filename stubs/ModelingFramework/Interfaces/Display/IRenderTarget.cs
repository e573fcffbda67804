// Stand-in for the modelling framework: what a renderer draws into.
using System.Drawing;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRenderTarget
    {
        /// <summary>The size in pixels of what is drawn into.</summary>
        Size Size { get; }
    }
}

// Stand-in for the modelling framework: the application handed to IPlugIn.OnActivate.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IApplication
    {
        IList<IPlugIn> PlugIns { get; }
        EventManager EventManager { get; }
        IDocument ActiveDocument { get; }
        /// <summary>The application object behind this interface (its main frame and managers).</summary>
        Application ClientApplication { get; }
    }
}

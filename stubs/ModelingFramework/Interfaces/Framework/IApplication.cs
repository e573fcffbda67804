// Stand-in for the modelling framework: the application handed to IPlugIn.OnActivate.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IApplication
    {
        IList<IPlugIn> PlugIns { get; }
        EventManager EventManager { get; }
        IDocument ActiveDocument { get; }
        /// <summary>The application object behind this interface (its main frame and managers).</summary>
        Application ClientApplication { get; }
        ServiceManager ServiceManager { get; }
        /// <summary>Which plug-in's settings object each settings identifier belongs to.</summary>
        SettingsManager Settings { get; }
        /// <summary>Asks the renderer to stop the render under way (or lets it go on); returns the previous request.</summary>
        bool AbortRender(bool abort);
    }
}

// Stand-in for the modelling framework: the application handed to IPlugIn.OnActivate.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IApplication
    {
        IList<IPlugIn> PlugIns { get; }
    }
}

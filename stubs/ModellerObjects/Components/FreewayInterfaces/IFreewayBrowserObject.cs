// Stand-in for the modeller's interfaces: an object the model browser shows (its name, visibility, children and info).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreewayBrowserObject
    {
        string FreewayDisplayName { get; set; }

        bool FreewayObjectVisible { get; set; }

        /// <summary>The objects shown under this one, in browser order.</summary>
        List<IFreewayBrowserObject> BrowseableObjects();

        PathedObject GetPathForBrowserNode(PathedObject browserOccurencePath);

        /// <summary>Name/value lines for the browser's info pane.</summary>
        Dictionary<string, string> Info();
    }
}

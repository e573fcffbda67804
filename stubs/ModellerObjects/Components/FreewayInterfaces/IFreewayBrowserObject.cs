// Stand-in for the modeller's interfaces: an object the model browser shows (its name, visibility, children and info).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreewayBrowserObject
    {
        string FreewayDisplayName { get; set; }

        bool FreewayObjectVisible { get; set; }

        /// <summary>The name the user edits in the browser.</summary>
        string FreewayEditableName { get; set; }

        /// <summary>Shows the object if hidden, hides it if shown.</summary>
        void ToggleVisibility();

        /// <summary>The objects shown under this one, in browser order.</summary>
        List<IFreewayBrowserObject> BrowseableObjects();

        PathedObject GetPathForBrowserNode(PathedObject browserOccurencePath);

        /// <summary>Name/value lines for the browser's info pane.</summary>
        Dictionary<string, string> Info();

        /// <summary>The kind of browser node that shows this object.</summary>
        BrowserNodeType BrowserNodeType();

        /// <summary>The object this one is shown under in the browser.</summary>
        object BrowserParent();

        /// <summary>Whether this is a group whose node is left out while it holds nothing.</summary>
        bool IsGroupNodeEmpty();
    }
}

/*
 * Selection filter that admits a path entry only when it is a Vertex, including subclasses; null
 * and any other type are rejected.
 */
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Components.Body.Selections
{
    public class VertexSelectionMode : FilterSelectionMode
    {
        public override bool IsAllowed(object pathEntry)
        {
            Vertex vertex = pathEntry as Vertex;
            return (null != vertex);
        }

        /// <summary>
        /// Shared instance for callers that need this filter.
        /// </summary>
        public static VertexSelectionMode Instance = new VertexSelectionMode();
    }
}

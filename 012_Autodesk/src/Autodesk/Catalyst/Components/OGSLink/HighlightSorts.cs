using OGS.Devices;

namespace Autodesk.Catalyst.Components.OGSLink
{
    /// <summary>
    /// Orders the pre-select highlight draws of a render node for a highlighting shader agent and
    /// draw context.
    /// </summary>
    internal class PreSelectHighlightSort
    {
        internal unsafe PreSelectHighlightSort(HighlightingShaderAgent* agent, ADrawContext* context)
        {
            Agent = agent;
            Context = context;
        }

        internal unsafe HighlightingShaderAgent* Agent { get; private set; }

        internal unsafe ADrawContext* Context { get; private set; }

        /// <summary>
        /// The render node whose draws are sorted.
        /// </summary>
        internal unsafe IRenderNode* Node { get; set; }
    }

    /// <summary>
    /// The same sort for the selection highlight.
    /// </summary>
    internal class SelectionHighlightSort : PreSelectHighlightSort
    {
        internal unsafe SelectionHighlightSort(HighlightingShaderAgent* agent, ADrawContext* context)
            : base(agent, context)
        {
        }
    }

    /// <summary>
    /// The earlier pre-select highlight sort, still kept in its native agent's handle.
    /// </summary>
    internal class PreSelectHighlightSortOld
    {
    }

    /// <summary>
    /// The earlier selection highlight sort, still kept in its native agent's handle.
    /// </summary>
    internal class SelectionHighlightSortOld
    {
    }
}

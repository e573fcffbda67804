using System.Windows.Forms;


namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager
{
    /// <summary>
    /// A delegate definition for the Querying of ContextMenu in Sketching and Modeling Mode.
    /// </summary>
    /// <param name="queryCtx"></param>
    public delegate void CtxMenuCmdQueryHandler(CtxMenuCmdQuery queryCtx);

    /// <summary>
    /// A delegate definition for the Querying of ContextMenu in Sketching and Modeling Mode.
    /// </summary>
    /// <param name="sender"></param>
    public delegate void CtxMenuHandler(object sender);

    /// <summary>
    /// A delegate definition for the Querying of ContextMenu Checked Event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="checkState"></param>
    public delegate void CtxMenuCheckedEventHandler(object sender, CheckState checkState);

    /// <summary>
    /// A delegate definition for the Querying of ContextMenu in Sketching and Modeling Mode.
    /// </summary>
    /// <param name="queryCtx"></param>
    public delegate void CtxMenuNonSelBasedCmeQueryHandler(CtxMenuNonSelBasedQuery queryCtx);
}

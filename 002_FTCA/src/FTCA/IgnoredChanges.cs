namespace FTCA
{
    /// <summary>
    /// The changes the user chose to ignore for one document (DocumentData). Its native half, which
    /// reads and writes them through the document, was lost; it holds the document it belongs to.
    /// </summary>
    internal unsafe class IgnoredChanges
    {
        public IgnoredChanges(IDispatch* pDoc)
        {
            m_pDoc = pDoc;
        }

        IDispatch* m_pDoc;
    }
}

/// <summary>
/// Holds a raw document dispatch pointer with its tracked-changes table and an IgnoredChanges
/// object built from that same pointer, and its getters return the stored references as given.
/// </summary>
internal  class DocumentData {
        public unsafe DocumentData(IDispatch* pDoc, TrackChangesInfo trackChangesInfo)
        {
                m_pDoc = pDoc;
                m_trackChangesInfo = trackChangesInfo;
                // The ignored-changes set is created once, here, from the same document pointer,
                // so it belongs to this document.
                m_IgnoredChanges = new FTCA.IgnoredChanges(pDoc);
        }

        public unsafe IDispatch* GetDocument()
        {
                return m_pDoc;
        }

        public TrackChangesInfo GetDataTable()
        {
                return m_trackChangesInfo;
        }

        public FTCA.IgnoredChanges GetIgnoredChanges()
        {
                return m_IgnoredChanges;
        }

        unsafe IDispatch* m_pDoc;
        TrackChangesInfo m_trackChangesInfo; 
        FTCA.IgnoredChanges m_IgnoredChanges;
}

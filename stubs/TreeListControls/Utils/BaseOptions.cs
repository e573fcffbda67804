// Stand-in for the tree-list/editor control suite: base of the option groups (batched changes).
namespace DevExpress.Utils
{
    public class BaseOptions
    {
        private int m_lockCount;

        public void BeginUpdate() { m_lockCount++; }
        public void EndUpdate() { if (m_lockCount > 0) m_lockCount--; }
        public bool IsLockUpdate { get { return m_lockCount > 0; } }
    }
}

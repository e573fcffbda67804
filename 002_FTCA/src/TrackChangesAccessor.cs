/*
 * A class whose instances all share one static, untyped ArrayList.
 */
using System.Collections;

public class TrackChangesAccessor
{
    /// <summary>
    /// Created once for the type, not per instance.
    /// </summary>
    private static ArrayList m_data = new ArrayList();
    public TrackChangesAccessor() { }
}

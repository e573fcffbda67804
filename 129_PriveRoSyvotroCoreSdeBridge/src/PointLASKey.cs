using System;

/// <summary>
/// Key of a point ordered by its identifier
/// </summary>
internal class PointLASKey : IComparable<PointLASKey>
{
    /// <summary>
    /// Constructor with parameters
    /// </summary>
    /// <param name="id"> Point identifier </param>
    /// <param name="point"> the point </param>
    public PointLASKey(ulong id, PriveRo.Syvotro.Core.SdeBridge.PointLAS point)
    {
        ID = id;
        Point = point;
    }
    /// <summary>
    /// Comparing by identifier
    /// </summary>
    /// <param name="p"> the other key </param>
    /// <returns> the result of comparison </returns>
    public virtual int CompareTo(PointLASKey p)
    {
        // IDs are compared explicitly because subtracting two ulong values could overflow the int
        // result.
        if (ID < p.ID)
        {
            return -1;
        }
        // Equal IDs compare as 0, so sorted sets treat keys with the same ID as duplicates
        // whatever their points are.
        return ID > p.ID ? 1 : 0;
    }
    /// <summary>
    /// Point identifier
    /// </summary>
    public ulong ID;
    /// <summary>
    /// the point
    /// </summary>
    public PriveRo.Syvotro.Core.SdeBridge.PointLAS Point;
}

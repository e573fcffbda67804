namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// The boolean options FIBooleanModificationRequest.SetBooleanOption takes: 0 union,
    /// 1 subtract, 2 intersection.
    /// </summary>
    public static class BooleanOptionsType
    {
        public const int INTERSECT = 2;
    }
}

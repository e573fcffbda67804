namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
  #region ENUM
  /// <summary>
  /// Defines what start should do. Ie create a sketch or update existing sketch.
  /// </summary>
  public enum ActiveSketchType
  {
    Start,
    Create,
  };
  #endregion ENUM
}

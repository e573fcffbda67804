/*
 * Enumerations for editing sketch curves: the kinds of trim, the kinds of extend, and a Mode that
 * selects trim, extend or split.
 */
using System;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils
{
  public enum TrimType
  {
    eNone = 0,
    eStart,
    eEnd,
    eMid,
    eDelete
  };

  #region Extend enums

  /// <summary>
  /// Extend Type
  /// </summary>
  public enum ExtendType
  {
    eNone = 0,
    eStart,
    eEnd,
    eJoin,
    eSelf,
  };
  #endregion Extend enums

  public enum Mode
  {
    eTrim = 0,
    eExtend,
    eSplit
  };  
}

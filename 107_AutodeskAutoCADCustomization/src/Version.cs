namespace Autodesk.AutoCAD.Customization {

  /// <summary>
  /// Product versions a revision stands for; see Revision for the major/minor numbers of each.
  /// </summary>
  public enum Version {
    Unknown,
    TwoThousandSix,
    TwoThousandSeven,
    TwoThousandEight,
    TwoThousandNine,
    TwoThousandTen,
    TwoThousandEleven,
    TwoThousandTwelve,
    TwoThousandThirteen,
    CurrentVersion
  }
}

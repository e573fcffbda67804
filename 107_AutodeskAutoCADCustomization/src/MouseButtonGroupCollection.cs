namespace Autodesk.AutoCAD.Customization
{
  /// <summary>
  /// A special Button goup collection class to handle
  /// all the quirkeness of different prefixes for the different kinds
  /// of mouse buttons
  /// </summary>
  public class MouseButtonGroupCollection : ButtonGroupCollection
	{
    internal MouseButtonGroupCollection() : base()
    {}

		internal MouseButtonGroupCollection(
      MenuGroup parent, BUTTONPREFIX prefix)
      : base(parent, prefix)
		{
		}
	}
}

/*
 * Groups five GuiEventHandler slots, one each for the expand, invoke, selection item, toggle and
 * value kinds, set through properties.
 */
namespace Cube.Recorder
{
  #region StartRecordingArgs
  public class StartRecordingArgs
  {
    public GuiEventHandler ExpandPatternHandler { get; set; }
    public GuiEventHandler InvokeHandler { get; set; }
    public GuiEventHandler SelectionItemHandler { get; set; }
    public GuiEventHandler TogglePatternHandler { get; set; }
    public GuiEventHandler ValuePatternHandler { get; set; }
  }
  #endregion StartRecordingArgs
}

/*
 * Lists two bracing styles, Block and C, as plain enum values.
 */
namespace Cube.Recorder
{
  public enum BracingStyle
  {
    Block,
    C
  }
}

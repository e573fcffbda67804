/*
 * Defines the two severity levels, warning and error, for assertion helpers.
 */
namespace JalbeMex.InvRibbonUIResources
{
  public enum FailureType
  {
    Warning,
    Error,
  }
}

namespace Cube.Utilities
{
    /// <summary>
    /// The conditions a UI element is matched against (see AutomationElementHelper.IsMatchUI).
    /// </summary>
    public class UIConditions
    {
    }
}

namespace Autodesk.Catalyst.Freeway.Components.Application.Objects
{
    /// <summary>
    /// Named by the marking menu's aliases and held by no part: a class of the application's
    /// objects (100's namespace), kept here with 054, its only user, and no members, none being used.
    /// </summary>
    public class FreewayRibbonTab
    {
    }
}

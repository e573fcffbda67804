namespace Autodesk.Catalyst.Components.AutoCamLink
{
#pragma warning disable 1591

    /// <summary>
    /// The camera operation an OperationObserver is told about; All stands for every operation at once.
    /// </summary>
    public enum eOperationType_t
    {
        All
    }

    /// <summary>
    /// A cursor the navigation tools ask for (Tool.CursorID, SteeringWheel.CurrentCursor).
    /// </summary>
    public enum eCursorID_t
    {
    }

    /// <summary>
    /// A key the steering wheel reports to its observer.
    /// </summary>
    public enum eKeyID_t
    {
    }

    /// <summary>
    /// Where a shot places its camera (ShotSpecification.CameraPosition).
    /// </summary>
    public enum eTargetCamPos_t
    {
    }

    /// <summary>
    /// The menus that the native renderer's context menus are built from (AcRenderer.MenuProvider).
    /// </summary>
    public interface IMenuProvider
    {
    }

#pragma warning restore 1591
}

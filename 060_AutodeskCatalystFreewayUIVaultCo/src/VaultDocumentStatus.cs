/*
 * Lists the states a design can have in the vault, from Checkedout to
 * SomeoneCheckedEarlier_RedCircleCross; Checkedout comes first, so it is the default value, zero.
 */
namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Enum for telling design's status in vault.
    /// </summary>
    public enum VaultDocumentStatus
    {
        Checkedout,
        Unknown_QuestionMark,
        Latest_EmptyCircle,
        LocalFileChanged_GreenCircle,
        OutOfDate_RedCircle,
        LatestChecked_BlueTick,
        LocalChanged_GreenCircleTick,
        Promote_RedCircleTick,
        CheckedBySomeone_BlueCross,
        SomeoneChecked_GreenCircleCross,
        SomeoneCheckedEarlier_RedCircleCross,
    }
}

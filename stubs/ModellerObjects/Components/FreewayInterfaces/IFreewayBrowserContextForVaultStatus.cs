// Stand-in for the modeller's interfaces: a document's status in the data server, as the browser's
// top node shows it (one flag per status icon).
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreewayBrowserContextForVaultStatus
    {
        bool CheckedOut { get; }
        bool Unknown_QuestionMark { get; }
        bool Latest_EmptyCircle { get; }
        bool LocalFileChanged_GreenCircle { get; }
        bool OutOfDate_RedCircle { get; }
        bool LatestChecked_BlueTick { get; }
        bool LocalChanged_GreenCircleTick { get; }
        bool Promote_RedCircleTick { get; }
        bool CheckedBySomeone_BlueCross { get; }
        bool SomeoneChecked_GreenCircleCross { get; }
        bool SomeoneCheckedEarlier_RedCircleCross { get; }
    }
}

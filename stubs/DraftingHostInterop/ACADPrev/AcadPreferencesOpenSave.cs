// Stand-in for the drafting host's COM automation interop (the release before the current one): the open and save options.
namespace ACADPrev
{
    public interface AcadPreferencesOpenSave
    {
        bool ShowProxyDialogBox { get; set; }
        bool FullCRCValidation { get; set; }
    }
}

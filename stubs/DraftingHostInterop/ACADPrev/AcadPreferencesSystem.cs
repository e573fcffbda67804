// Stand-in for the drafting host's COM automation interop (the release before the current one): the system options.
namespace ACADPrev
{
    public interface AcadPreferencesSystem
    {
        bool ShowWarningMessages { get; set; }
        bool EnableStartupDialog { get; set; }
    }
}

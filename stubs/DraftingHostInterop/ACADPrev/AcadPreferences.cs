// Stand-in for the drafting host's COM automation interop (the release before the current one): the options of the application.
namespace ACADPrev
{
    public interface AcadPreferences
    {
        AcadPreferencesSystem System { get; }
        AcadPreferencesDisplay Display { get; }
        AcadPreferencesOpenSave OpenSave { get; }
        AcadPreferencesFiles Files { get; }
    }
}

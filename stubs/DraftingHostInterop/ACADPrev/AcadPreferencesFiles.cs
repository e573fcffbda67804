// Stand-in for the drafting host's COM automation interop (the release before the current one): the file options.
namespace ACADPrev
{
    public interface AcadPreferencesFiles
    {
        string AltFontFile { get; set; }
    }
}

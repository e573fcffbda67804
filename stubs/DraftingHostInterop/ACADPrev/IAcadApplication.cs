// Stand-in for the drafting host's COM automation interop (the release before the current one): the running application.
namespace ACADPrev
{
    public interface IAcadApplication
    {
        bool Visible { get; set; }
        AcadPreferences Preferences { get; }
        AcadDocument ActiveDocument { get; }
        AcadDocuments Documents { get; }
        void Quit();
    }
}

// Stand-in for the drafting host's COM automation interop (the release before the current one): the open drawings.
namespace ACADPrev
{
    public interface AcadDocuments
    {
        AcadDocument Open(string Name, object ReadOnly, object Password);
        AcadDocument Add(object TemplateName);
        void Close();
    }
}

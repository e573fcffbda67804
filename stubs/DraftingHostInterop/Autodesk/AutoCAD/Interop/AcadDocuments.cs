// Stand-in for the drafting host's COM automation interop (the current release): the open drawings.
namespace Autodesk.AutoCAD.Interop
{
    public interface AcadDocuments
    {
        AcadDocument Open(string Name, object ReadOnly, object Password);
        AcadDocument Add(object TemplateName);
        void Close();
    }
}

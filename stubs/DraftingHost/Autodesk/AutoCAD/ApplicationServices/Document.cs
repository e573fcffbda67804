// Stand-in for a drawing open in the drafting host.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        private readonly DocumentCollection mOwner;

        internal Document(DocumentCollection owner)
        {
            mOwner = owner;
        }

        public void CloseAndDiscard()
        {
            mOwner.Close(this);
        }
    }
}

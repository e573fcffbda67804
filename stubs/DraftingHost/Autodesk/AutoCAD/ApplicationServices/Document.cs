// Stand-in for a drawing open in the drafting host.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        private readonly DocumentCollection mOwner;

        internal Document(DocumentCollection owner, string name)
        {
            mOwner = owner;
            Name = name;
        }

        public string Name { get; private set; }

        public void CloseAndDiscard()
        {
            mOwner.Close(this);
        }
    }
}

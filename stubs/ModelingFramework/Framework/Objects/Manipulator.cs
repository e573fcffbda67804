// Stand-in for the modelling framework: a drag handle a document shows; the document starts, suspends,
// resumes and ends it, and it may hand its changes to a modifier.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class Manipulator
    {
        protected Manipulator(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }

        /// <summary>The modifier the manipulation drives, or null.</summary>
        public virtual Modifier Modifier
        {
            get { return null; }
        }

        public virtual void OnBegin()
        {
        }

        public virtual void OnSuspend()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnEnd()
        {
        }
    }
}

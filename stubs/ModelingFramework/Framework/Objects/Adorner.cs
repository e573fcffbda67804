// Stand-in for the modelling framework: an adornment of an object (a highlight, a preview), begun when
// added to the application's adorners and ended when removed.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class Adorner
    {
        protected Adorner(PathedObject adornedObject)
        {
            AdornedObject = adornedObject;
        }

        /// <summary>The object adorned, with the path it was reached through.</summary>
        public PathedObject AdornedObject { get; private set; }

        public virtual AdornerFlags Flags
        {
            get { return AdornerFlags.None; }
        }

        protected internal abstract void OnBegin(Adorners adorners);

        protected internal abstract void OnEnd(Adorners adorners);
    }
}

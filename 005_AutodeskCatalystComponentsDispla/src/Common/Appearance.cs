using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// Tracks the type of appearance.
    /// Children of this class are struct-like so as to not override
    /// method calls that are not used.
    /// </summary>
    public class Appearance : StorageObject, IVisitable
    {
        /// <summary>
        /// The base stores no data; the type of the object itself records the kind of appearance.
        /// </summary>
        public Appearance(IStorageProvider provider)
            : base(provider)
        {
        }

        public Appearance(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        #region IStorageObject overrides

        public override void Save(IStorageContext context)
        {
            // Appearance just tracks the type of appearance
            // the children specifics are up to the derived class
        }

        public override void Load(IStorageContext context)
        {
            // Appearance just tracks the type of appearance
            // the children specifics are up to the derived class
        }

        #endregion

        #region IVisitable interface implementation

        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis((IVisitable)this);
        }

        #endregion
    }
}

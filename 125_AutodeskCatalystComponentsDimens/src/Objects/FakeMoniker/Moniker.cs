/*
 * Storage object that carries an untyped intent value, together with an OnChange callback
 * delegate. Subclasses turn the intent into a typed cached value in Evaulate. Save and Load
 * persist only the intent, and Load reads it only when the stored version is the initial one.
 */
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
namespace Autodesk.Catalyst.Components.Dimensions.Objects.FakeMoniker
{
    public abstract class Moniker:StorageObject
    {
        private object mIntent;
        public delegate void ChangeHandle();
        public ChangeHandle OnChange;
        /// <summary>
        /// Subclasses cast Intent to their own type and cache the result.
        /// </summary>
        public abstract void Evaulate();
        public Moniker(IStorageProvider provider, object intent)
            :base(provider)
        {
            mIntent = intent;
        }
        
        public Moniker(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        public object Intent
        {
            get { return mIntent; }
            set { mIntent = value; }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveUnknownObject("mIntent", mIntent);
        }

        public override void Load(IStorageContext context)
        {
            var version = context.CurrentObject.StorageObjectVersion;
            // Any other version leaves mIntent unchanged.
            if ((ulong)PlugIn.Globals.RegisteredTypeVersions.Moniker.Initial == version)
            {
                context.CurrentStream.LoadUnknownObject("mIntent", out mIntent);
            }
        }

       
    }
}

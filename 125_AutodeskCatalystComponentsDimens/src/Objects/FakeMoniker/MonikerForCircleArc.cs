/*
 * Moniker whose intent holds a circular arc. Evaulate casts the intent and caches it as the arc.
 * The constructor does not evaluate, so CircleArc returns null until Evaulate runs or Load
 * restores the cache. Save writes the base moniker and then the cached arc, and Load reads both
 * back only for the initial version.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;


namespace Autodesk.Catalyst.Components.Dimensions.Objects.FakeMoniker
{
    public class MonikerForCircleArc : Moniker
    {

        private Entity3d mCacheCircleArc3d;
        public MonikerForCircleArc(IStorageProvider provider, object intent):base(provider,intent)
        {

        }

        public MonikerForCircleArc(IRegisteredTypeActivationContext context) : base(context)
        {
        
        }

        public CircArc3d CircleArc
        {

            // A null cache casts to null; an Entity3d of another kind throws InvalidCastException.
            get { return (CircArc3d) mCacheCircleArc3d; }
        }

        public override void Evaulate()
        {
            // Throws InvalidCastException when Intent holds another type.
            mCacheCircleArc3d = (CircArc3d)Intent;
        }

        /// <summary>
        /// The base state is written inside its own "Moniker" scope, followed by the cached arc.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Moniker");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveEntity3d("mCacheCircleArc3d",mCacheCircleArc3d);
        }

        public override void Load(IStorageContext context)
        {
            var version = context.CurrentObject.StorageObjectVersion;
            if ((ulong)PlugIn.Globals.RegisteredTypeVersions.MonikerForCircleArc.Initial == version)
            {
                context.CurrentStream.PushBase("Moniker");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadEntity3d("mCacheCircleArc3d",out mCacheCircleArc3d);
            }
        }
    }
}

/*
 * Moniker whose intent holds a point. The cached point is filled in by Evaulate, which the
 * provider constructor calls at once. An object built through the activation context gets its
 * point from Load instead. Save writes the base moniker and then the cached point, and Load
 * restores both only for the initial version.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Dimensions.Objects.FakeMoniker
{
    public class MonikerForPoint3d:Moniker
    {
        private Point3d mCachePoint;

        public MonikerForPoint3d(IStorageProvider provider, object intent)
            : base(provider, intent)
        {
            // Evaluates immediately, so WorldPoint is valid right after construction with an
            // intent.
            Evaulate();
        }

        public MonikerForPoint3d(IRegisteredTypeActivationContext context):base(context)
        {
        }


        /// <summary>
        /// Returns the cached value, not a fresh cast of Intent, so changing Intent has no effect
        /// until Evaulate runs again.
        /// </summary>
        public Point3d WorldPoint
        {
            get { return mCachePoint; }
        }

        public override void Evaulate()
        {
           // Throws InvalidCastException when Intent holds another type.
           mCachePoint = (Point3d)Intent;
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Moniker");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SavePoint3d("mCachePoint",mCachePoint);

        }

        public override void Load(IStorageContext context)
        {
            var version = context.CurrentObject.StorageObjectVersion;
            // Other versions leave the cache at its default value.
            if ((ulong)PlugIn.Globals.RegisteredTypeVersions.MonikerForPoint3d.Initial == version)
            {
                context.CurrentStream.PushBase("Moniker");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadPoint3d("mCachePoint",out mCachePoint);
            }
        }
    }
}

/*
 * Holds the ordered 2D entities of one path and persists them. Save writes the base StorageObject
 * state inside a "StorageObject" base section and then the entity list under "Entities", and Load
 * reads them back in the same order. Only the storage-provider constructor creates the list. An
 * object built through the activation context gets its list from Load, so Load must run before
 * AddEntity, RemoveEntity or Entities are used.
 */
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Point = Autodesk.Catalyst.Components.Core.Math.Point2d;
namespace Autodesk.Catalyst.Components.Profiles.Objects
{
    public class Path : StorageObject
    {
        #region Instance Variables

        /// <summary>
        /// Insertion order is kept. Profile chains entities by matching end points rather than by
        /// this order, so the order mainly decides which entity starts the chain.
        /// </summary>
        private List<Entity2d> mEntities;
        #endregion

        #region Constructor


        /// <summary>
        /// This is used internally for deserialization purposes
        /// 
        /// DO NOT CALL THIS DIRECTLY
        /// 
        /// </summary>
        /// <param name="context"></param>
        public Path(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Creates a new instance of a Path object
        /// </summary>
        /// <param name="storageProvider"></param>
        public Path(IStorageProvider storageProvider)
            : base(storageProvider)
        {
            mEntities = new List<Entity2d>();
        }

        #endregion
        #region Methods

        public void AddEntity(Entity2d entity2d)
        {
            mEntities.Add(entity2d);
        }

        public void RemoveEntity(Entity2d entity2d)
        {
            // List.Remove drops only the first matching entry and does nothing when the entity is
            // absent.
            mEntities.Remove(entity2d);
        }

        #endregion

       #region Properties

        public List<Entity2d> Entities
        {
            get
            {
                // Returns the live list rather than a copy, so changes made by callers change the
                // path itself.
                return mEntities;
            }
        }
        #endregion       
        #region PersistanceManager

        public override void Save(IStorageContext context)
        {
            // Load pushes the same base name before reading, so the section names and their order
            // here must match Load's.
            context.CurrentStream.PushBase("StorageObject");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveEntity2dList("Entities", mEntities);
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObject");
            base.Load(context);
            context.CurrentStream.PopBase();

            // The loader hands back the stored list, which an object built without one needs.
            context.CurrentStream.LoadEntity2dList("Entities", out mEntities);
        }

        #endregion
    }
}

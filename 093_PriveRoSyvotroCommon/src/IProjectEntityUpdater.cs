/*
 * Extends entity updating with project-tree operations: updating single entities or collections,
 * moving them under a new parent directory at a position, and inserting them at an index.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public interface IProjectEntityUpdater : IEntityUpdater
    {
        void Update(IProjectEntity source, EntitiesAction action);
        
        void Update(IProjectEntitiesCollection sourceEntities, EntitiesAction action);
        
        void MoveEntity(IProjectEntity source, IDirectory newParent, Int32 index);
        
        void MoveEntities(IProjectEntitiesCollection sourceEntities, IDirectory newParent, Int32 index);
        
        void InsertAt(IProjectEntitiesCollection sourceEntities, Int32 index);

        void InsertAt(IProjectEntity source, Int32 index);
    }
}

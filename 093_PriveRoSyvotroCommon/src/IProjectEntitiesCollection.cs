/*
 * Indexed, countable collection of project entities that supports adding one or many items but not
 * removal.
 */
using System;
using System.Collections.Generic;

namespace PriveRo.Syvotro.Common
{
    public interface IProjectEntitiesCollection : IEnumerable<IProjectEntity>
    {
        void Add(IProjectEntity entity);

        void AddRange(IEnumerable<IProjectEntity> entities);

        IProjectEntity this[Int32 index] { get; set; }

        Int32 Count { get; }
    }
}

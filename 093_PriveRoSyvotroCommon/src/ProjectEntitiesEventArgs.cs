/*
 * Describes a change to project entities: which collection changed, the kind of change, and for
 * inserts or moves the start index and new parent directory. Each longer constructor fills one
 * more field, and the values are read-only afterwards.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public class ProjectEntitiesEventArgs : EventArgs
    {
        IProjectEntitiesCollection collection;
        EntitiesAction action;
        /// <summary>
        /// Stays 0 when the two-argument constructor is used, so 0 is also the value when no index
        /// was given.
        /// </summary>
        Int32 startIndex;
        /// <summary>
        /// Stays null unless the four-argument constructor supplies a destination directory.
        /// </summary>
        IDirectory newParent;

        public ProjectEntitiesEventArgs(IProjectEntitiesCollection collection, EntitiesAction action)
        {
            this.collection = collection;
            this.action = action;
        }

        public ProjectEntitiesEventArgs(IProjectEntitiesCollection collection, EntitiesAction action, Int32 startIndex)
        {
            this.collection = collection;
            this.action = action;
            this.startIndex = startIndex;
        }

        public ProjectEntitiesEventArgs(IProjectEntitiesCollection collection, EntitiesAction action, Int32 startIndex, IDirectory newParent)
        {
            this.collection = collection;
            this.action = action;
            this.startIndex = startIndex;
            this.newParent = newParent;
        }

        public IProjectEntitiesCollection ProjectEntities
        {
            get { return this.collection; }
        }

        public EntitiesAction Action
        {
            get { return this.action; }
        }

        public Int32 StartIndex
        {
            get { return this.startIndex; }
        }

        public IDirectory NewParent
        {
            get { return this.newParent; }
        }
    }
}

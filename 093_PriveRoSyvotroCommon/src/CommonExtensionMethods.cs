/*
 * Extension helpers for the project tree and for general collections: depth-first walks of
 * directories, lookup by ID or UID, shallow copies and clones, and conversion of entity trees to
 * and from XML through caller-supplied selectors. An entity is treated as a directory whenever it
 * casts to IDirectory, and only those entities are recursed into. The file also resolves a
 * per-project temporary folder and creates it. That folder sits under the settings path on a
 * non-network drive; otherwise it is a configured path or a default built from the project name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Common.Configuration;
using PriveRo.Syvotro.Common.Configuration.Option;
using PriveRo.Syvotro.Common.Configuration.Serialization;
using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Common
{
	public static class CommonExtensionMethods
	{
		/// <summary>
		/// Adds items one at a time in enumeration order, so the collection's own Add rules apply
		/// to each item. A null range throws NullReferenceException when the loop starts.
		/// </summary>
		public static void AddRange<T>(
			this Collection<T> 	collection,
			IEnumerable<T>		rangeToAdd)
		{
			foreach (T e in rangeToAdd)
				collection.Add(e);
		}

		/// <summary>
		/// The first top-level entity is taken as the root. An empty collection throws
		/// ACNullDataException, and the cast throws InvalidCastException if that first entity is
		/// not an IDirectory.
		/// </summary>
		public static IDirectory Root(this IProjectModel projectModel)
		{
			if (projectModel.ProjectEntities.Count <= 0)
				throw new ACNullDataException();
			return (IDirectory)projectModel.ProjectEntities.ElementAt(0);
		}

        /// <summary>
        /// The two precondition checks below throw ProjectModelException directly. Failures inside
        /// the try block are wrapped instead.
        /// </summary>
        public static string GetTempPath(this IProjectModel projectModel)
        {
            if (!projectModel.IsOpened)
        		throw new ProjectModelException("Temporary data path is only availabe when project is opened.");

            if (String.IsNullOrEmpty(projectModel.SettingsPath))
                throw new ProjectModelException("Settings path is not set.");
            String tempFileLocalPath;

            try
            {
                DriveInfo[] drives = DriveInfo.GetDrives();
                var dirInfo = new DirectoryInfo(projectModel.SettingsPath);
                // Finds the drive whose Name equals the root of the settings path, ignoring case.
                // For example, settings path D:\Proj\Settings has root D:\ and matches drive D:\.
                var projectModelDrive = drives.FirstOrDefault(drive => String.Equals(drive.Name, dirInfo.Root.FullName, StringComparison.InvariantCultureIgnoreCase));
                // Any drive type other than Network uses a temp subfolder of the settings path. A
                // network drive, or a root that matches no drive, falls through to the option or
                // default path.
                if (projectModelDrive != null && projectModelDrive.DriveType != DriveType.Network)
                {
                    tempFileLocalPath = projectModel.SettingsPath;
                    tempFileLocalPath = Path.Combine(tempFileLocalPath, CommonUtils.TempFolderName);
                }
                else
                {
                    var temporaryPathOption = OptionManager.Current.LoadSettings<TemporaryPathOptionData>();
                    // A missing option object and an empty TemporaryPath are both treated as no
                    // user choice.
                    if (temporaryPathOption == null || String.IsNullOrEmpty(temporaryPathOption.TemporaryPath))
                    {
                        tempFileLocalPath = CommonUtils.GetDefaultTempPath(projectModel.Name);
                    }
                    else
                    {
                        tempFileLocalPath = temporaryPathOption.TemporaryPath;
                    }
                }

                // Creating the folder also checks that the location is writable. The call does
                // nothing if the folder already exists.
                Directory.CreateDirectory(tempFileLocalPath);
            }
            catch (Exception ex)
            {
                // Wraps any failure, including drive enumeration or option loading, and keeps the
                // original as the inner exception.
                throw new ProjectModelException("Settings path is not accessible.", ex);
            }

            return tempFileLocalPath;
        }

        public static string GetTempFileName(this IProjectModel projectModel)
        {
            string tempLocalPath = GetTempPath(projectModel);
            // Each call resolves and creates the folder again, then returns a fresh GUID-based
            // name inside it. The file itself is not created.
            return Path.Combine(tempLocalPath, Guid.NewGuid().ToString() + CommonUtils.TempFileExtension);
        }

		/// <summary>
		/// Pre-order, depth-first walk: each child is yielded before its own subtree, and the
		/// starting directory is not yielded. The walk is lazy, so the tree is read only as the
		/// caller enumerates.
		/// </summary>
		public static IEnumerable<IProjectEntity> Descendants(this IDirectory entity)
		{
			foreach (IProjectEntity childEntity in entity.ProjectEntities)
			{
				yield return childEntity;

				IDirectory childDirectory =	childEntity as IDirectory;

				if (childDirectory != null)
					foreach (IProjectEntity dirChildEntity in childDirectory.Descendants())
						yield return dirChildEntity;
			}
		}

		/// <summary>
		/// Unlike the IDirectory overload, each item of the collection is yielded itself, followed
		/// by its subtree.
		/// </summary>
		public static IEnumerable<IProjectEntity> Descendants(this IEnumerable<IProjectEntity> collection)
		{
			foreach (IProjectEntity entity in collection)
			{
				yield return entity;

				IDirectory childDirectory = entity as IDirectory;

				if (childDirectory != null)
					foreach (IProjectEntity childEntity in childDirectory.Descendants())
						yield return childEntity;
			}
		}

		/// <summary>
		/// Same walk as the IEnumerable overload: each top-level entity is yielded, followed by its
		/// subtree.
		/// </summary>
		public static IEnumerable<IProjectEntity> Descendants(this IProjectEntitiesCollection collection)
		{
			foreach (IProjectEntity entity in collection)
			{
				yield return entity;

				IDirectory childDirectory = entity as IDirectory;

				if (childDirectory != null)
					foreach (IProjectEntity childEntity in childDirectory.Descendants())
						yield return childEntity;
			}
		}

		/// <summary>
		/// Order-insensitive check: the counts must match, and every entity of the first collection
		/// must be found by UID in the second. A null collection counts as empty, so null and empty
		/// compare equal. Duplicates are not tallied, so {A, A} and {A, B} compare equal.
		/// </summary>
		public static bool AreCollectionsEqual(
			this IProjectEntitiesCollection collection1,
			IProjectEntitiesCollection 		collection)
		{
			// проверяет и количество элементов и их равность
			// потому что IndexOf проходит по всем элементам
			int size1 = collection1 == null ? 0 : collection1.Count;
			int size = collection == null ? 0 : collection.Count;

			if (size1 == size)
            {
                if (size > 0)
                    foreach (IProjectEntity entity1 in collection1)
                        if (collection.IndexOf(entity1) < 0)
                            return false;

                return true;
            }
			return false;
		}

		/// <summary>
		/// Searches each top-level entity and then its subtree, in order, and returns the first
		/// entity with a matching ID. Returns null if none matches or if the collection is null.
		/// </summary>
		public static IProjectEntity GetByID(
			this IProjectEntitiesCollection collection,
			int 							ID)
		{
			if (collection == null)
				return null;

			foreach (IProjectEntity entity in collection)
			{
				IProjectEntity result = GetByID(entity, ID);

				if (result != null)
					return result;
			}
			return null;
		}

		/// <summary>
		/// The entity is checked before its children, so an ancestor with the same ID is returned
		/// ahead of a descendant.
		/// </summary>
		private static IProjectEntity GetByID(
			IProjectEntity 	entity,
			int				ID)
		{
			// проверка
			if (entity == null)
				return null;
			
			// проверка самого элемента
			if (entity.ID == ID)
				return entity;
			
			// проверка элемента на наличие внутренних элементов
			IDirectory childDirectory = entity as IDirectory;
			if (childDirectory != null)
				foreach (IProjectEntity childEntity in childDirectory.ProjectEntities)
				{
					IProjectEntity result = GetByID(childEntity, ID);

					if (result != null)
						return result;
				}

			// если ничего не нашли
			return null;
		}

		/// <summary>
		/// Matches by UID rather than by reference and returns the first index, or -1. Count() and
		/// ElementAt run on every step, so a collection that is not indexed may be rescanned each
		/// time.
		/// </summary>
		public static int IndexOf(
			this IProjectEntitiesCollection collection,
			IProjectEntity 				entity)
		{
			int result = -1;

			for (int i = 0; i < collection.Count(); i++)
			{
				if (entity.UID == collection.ElementAt(i).UID)
				{
					result = i;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Yields the parent's other children, compared by reference. An entity with no parent
		/// yields nothing.
		/// </summary>
		public static IEnumerable<IProjectEntity> Siblings(this IProjectEntity entity)
		{
			if (entity.Parent != null)
				foreach (IProjectEntity e in entity.Parent.ProjectEntities)
					if (entity != e)
						yield return e;
		}

        /// <summary>
        /// Bastard-style association - project entity class is hardly connected with application entity class
        /// which represents the same subject. The solution is not to transmit anything over the borders, but
        /// to make new casting method for this bastard purpose.
        /// </summary>
        /// <param name="entity">Source project entity</param>
        /// <returns>null if source entity is <value>null</value> or cannot be cast for instance</returns>
        public static ILayer AsLayer(this IProjectEntity entity)
        {
            return entity as ILayer;
        }

        /// <summary>
        /// Equals csharp as operator. Null safe version if entity is null.
        /// </summary>
        /// <param name="entity">Source project entity</param>
        /// <returns>null if source entity is <value>null</value> or cannot be cast for instance</returns>
        public static IDirectory AsDirectory(this IProjectEntity entity)
        {
            return entity as IDirectory;
        }

		/// <summary>
		/// Creates a collection of the same runtime type through its parameterless constructor,
		/// which may be non-public. It then adds a Clone of each entity, so the depth of the copy
		/// depends on each entity's Clone.
		/// </summary>
		public static IProjectEntitiesCollection Clone(this IProjectEntitiesCollection entities)
		{
			IProjectEntitiesCollection result =
				(IProjectEntitiesCollection) Activator.CreateInstance(entities.GetType(), true);
			
			foreach (IProjectEntity entity in entities)
				result.Add((IProjectEntity)entity.Clone());
			return result;
		}

		public static IProjectEntity ShallowCopy(this IProjectEntity entity)
		{
			// Only ID, Name and UID are copied. Parent, children and all other state keep the
			// constructor's defaults.
			IProjectEntity result = (IProjectEntity) Activator.CreateInstance(entity.GetType(), true);
			
			result.ID = entity.ID;
			result.Name = entity.Name;
			result.UID = entity.UID;
			
			return result;
		}

		public static ITheme ShallowCopy(this ITheme theme)
		{
			// Creates a new instance of the theme's runtime type and copies map directory ID,
			// location, ID and the change flag.
			ITheme result = (ITheme) Activator.CreateInstance(theme.GetType(), true);
			
			result.MapDirectoryID = theme.MapDirectoryID;
			result.Location = theme.Location;
			result.ID = theme.ID;
			result.HasChanges = theme.HasChanges;
			
			return result;
		}

		public static ILayer ShallowCopy(this ILayer layer)
		{
			// Reuses the entity copy for ID, Name and UID and then adds the layer fields. The cast
			// back holds because the copy has the layer's own runtime type.
			ILayer result = (ILayer) ((IProjectEntity)layer).ShallowCopy();
			
			result.ReadOnly = layer.ReadOnly;
			result.Status = layer.Status;
			result.Location = layer.Location; 
			result.HasChanges = layer.HasChanges;
			
			return result;
		}

		public static IProjectEntity ToProjectEntity(
			this XElement 					element,
			Func<XElement, IProjectEntity> 	selector)
		{
			// The selector builds the entity. If that entity is a directory, each child element is
			// converted recursively and added to it, so the tree mirrors the XML nesting.
			IProjectEntity entity = selector(element);

			IDirectory parentEntity = entity as IDirectory;

			if (parentEntity != null)
				foreach (XElement xElement in element.Elements())
					parentEntity.ProjectEntities.Add(xElement.ToProjectEntity(selector));

			return entity;
		}

		public static XElement ToXElement(
			this IProjectEntity 		entity,
			Func<IProjectEntity, XElement> 	selector)
		{
			// Mirror of ToProjectEntity: the selector builds the element, and the children of a
			// directory are appended recursively in collection order.
			XElement element = selector(entity);

			IDirectory parentEntity = entity as IDirectory;

			if (parentEntity != null)
				foreach (IProjectEntity childEntity in parentEntity.ProjectEntities)
					element.Add(childEntity.ToXElement(selector));

			return element;
		}

		public static int GetPositionFromParent(this IProjectEntity entity)
		{
			// Stays -1 for a null entity or one without a parent.
			int result = -1;

			if ((entity != null) && (entity.Parent != null))
				result = entity.Parent.ProjectEntities.IndexOf(entity);

			return result;
		}

		public static void Update(
			this IProjectEntityUpdater	updater,
			IProjectEntity 				source)
		{
			// Shorthand that reports the source as Modified.
			updater.Update(source, EntitiesAction.Modified);
		}

        public static void ForAll<TSource>(this IEnumerable<TSource> collection, Action<TSource> action)
        {
            foreach (TSource source in collection)
                action(source);
        }

        /// <summary>
        /// Returns the zero-based position of the first item that satisfies the predicate, or -1.
        /// For example, [3, 8, 5] with x &gt; 4 returns 1.
        /// </summary>
        public static int IndexOf<TSource>(this IEnumerable<TSource> collection, Predicate<TSource> action)
        {
            int index = -1;
            foreach (TSource source in collection)
            {
                index++;
                if (action(source))
                    return index;
            }
            return -1;
        }

        /// <summary>
        /// Compares with item.Equals, so a null item reached during the scan throws
        /// NullReferenceException.
        /// </summary>
        public static int IndexOf<TSource>(this IEnumerable<TSource> collection, TSource source)
        {
            int index = -1;
            foreach (TSource item in collection)
            {
                index++;
                if (item.Equals(source))
                    return index;
            }
            return -1;
        }

		/// <summary>
		/// The argument named action is a value here, compared with each item's Equals; returns
		/// true on the first match.
		/// </summary>
		public static bool ContainsSource<TSource>(this IEnumerable<TSource> collection, TSource action)
		{
			foreach (TSource source in collection)
			{
				if (source.Equals(action))
					return true;
			}
			return false;
		}

        public static bool ContainsSource<TSource>(this IEnumerable<TSource> collection, Func<TSource, bool> action)
        {
            foreach (TSource source in collection)
            {
                if (action(source))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Works for any ICollection&lt;T&gt;. For a Collection&lt;T&gt; argument the compiler
        /// picks the more specific overload above.
        /// </summary>
        public static void AddRange<TSource>(this ICollection<TSource> destination, IEnumerable<TSource> collection)
        {
            foreach (TSource source in collection)
                destination.Add(source);
        }
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections.Generic;

using LocStrings = PriveRo.Syvotro.Common.LocResources.LocStrings;

namespace PriveRo.Syvotro.Common
{
    public static class CommonUtils
    {
        /// <summary>
        /// Upper limit on the length of a project entity name, enforced by CheckProjectEntityName.
        /// </summary>
        public const int MaxEntityNameLength = 50;
        public static readonly string DataFolderName = "Data";
        public static readonly string ThemesFolderName = "Themes";
        public static readonly string TempFolderName = "Temp";
        public static readonly string TempFileExtension = ".tmp";
        public static readonly string TraceCategory = "SYVOTRO";
    
        /// <summary>
        /// Holds a default PlatformInfo until InitializePlatformInfo replaces it; the company and
        /// product names used in the data path come from it.
        /// </summary>
        private static PlatformInfo platformInfo = new PlatformInfo();

        /// <summary>
        /// Replaces the shared instance for every caller; call it before any path is built so all
        /// paths use the same company and product folders.
        /// </summary>
        public static void InitializePlatformInfo(PlatformInfo platformInfo)
        {
            CommonUtils.platformInfo = platformInfo;
        }

        public static PlatformInfo PlatformInfo
        {
            get { return platformInfo; }
        }

        /// <summary>
        /// Builds LocalApplicationData\CompanyName\ProductName for the current user.
        /// </summary>
        public static string GetLocalApplicationDataPath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            path = Path.Combine(path, PlatformInfo.CompanyName);
            path = Path.Combine(path, PlatformInfo.ProductName);
            return path;
        }

        /// <summary>
        /// Builds LocalApplicationData\CompanyName\ProductName\projectName\Temp; the folder is not
        /// created here.
        /// </summary>
        public static string GetDefaultTempPath(string projectName)
        {
            string path = GetLocalApplicationDataPath();
            path = Path.Combine(path, projectName);
            path = Path.Combine(path, TempFolderName);
            return path;
        }

        /// <summary>
        /// Unique name generator semantic
        /// </summary>
        /// <param name="siblingEntities">sibling entities to check unqieness with</param>
        /// <returns>unique name, like NewLayer2</returns>
        public static string GetNewDirectoryName(IEnumerable<IProjectEntity> siblingEntities)
        {
            // With no clash the bare localized folder name is returned unchanged.
            string newLayerName = LocStrings.NewFolderName;

            if (null != siblingEntities)
            {
                int i = 1;
                // Names are compared with invariant culture and ignoring case, so "Name" and
                // "NAME" clash. For example, if the base name and base name plus 1 are both taken,
                // the result is the base name plus 2.
                while (null != siblingEntities.FirstOrDefault(entity => String.Equals(entity.Name, newLayerName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    newLayerName = String.Format("{0}{1}", LocStrings.NewFolderName, i++);
                }
            }

            return newLayerName;
        }

        /// <summary>
        /// Unique name generator semantic
        /// </summary>
        /// <param name="siblingEntities">sibling entities to check unqieness with</param>
        /// <returns>unique name, like NewLayer2</returns>
        public static string GetNewLayerName(IEnumerable<IProjectEntity> siblingEntities)
        {
            // A null sibling sequence skips the check and returns the bare localized name.
            string newLayerName = LocStrings.NewLayerName;

            if (null != siblingEntities)
            {
                int i = 1;
                while (null != siblingEntities.FirstOrDefault(entity => String.Equals(entity.Name, newLayerName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // The counter starts at 1 and goes up until the formatted name no longer
                    // clashes with any sibling.
                    newLayerName = String.Format(LocStrings.NewLayerNamePattern, i++);
                }
            }

            return newLayerName;
        }

        /// <summary>
        /// Unique name checker which ignores entity being checked.
        /// It is useful for following case:
        /// the layer should not be found in the target project
        /// when the layer is renamed for the first time,
        /// but should be found when there is second attempt to rename the layer to the same name
        /// </summary>
        public static bool ContainsSameName(IEnumerable<IProjectEntity> targetCollection, IProjectEntity entity)
        {
            // The entity is skipped by reference, so it does not clash with its own current name
            // when it is renamed.
            bool contains = false;
            
            // Comparison is case-insensitive and uses invariant culture; targetCollection must not
            // be null.
            contains = targetCollection.Any(
                currentEntity => (currentEntity != entity) &&
                String.Equals(currentEntity.Name, entity.Name, StringComparison.InvariantCultureIgnoreCase));

            return contains;
        }

        /// <summary>
        /// Returns true if there is an entityt with same name in the collection
        /// </summary>
        public static bool ContainsSameName(IEnumerable<IProjectEntity> targetCollection, string layerName)
        {
            bool contains = false;

            // Matches names case-insensitively with invariant culture; targetCollection must not
            // be null.
            contains = targetCollection.Any(
                currentEntity => String.Equals(currentEntity.Name, layerName, StringComparison.InvariantCultureIgnoreCase));

            return contains;
        }

        /// <summary>
        /// Unique name generator semantic
        /// </summary>
        /// <param name="layerName">layer name</param>
        /// <param name="siblingEntities">sibling entities to check unqieness with</param>
        /// <returns>unique name, like defaultLayer v1</returns>
        public static string GetNewLayerName(string layerName, IEnumerable<IProjectEntity> siblingEntities)
        {
            // With a null sibling sequence the name comes back exactly as given, with no suffix.
            string newLayerName = layerName;

            if (null != siblingEntities)
            {
                int i = 0;
                // The loop always runs at least once, so with siblings present the result always
                // carries a suffix starting at " v0". For example, "Roads" becomes "Roads v0", or
                // "Roads v1" if "Roads v0" is already taken.
                do
                {
                    newLayerName = String.Format("{0} v{1}", layerName, i++);
                }
                while (null != siblingEntities.FirstOrDefault(entity => String.Equals(entity.Name, newLayerName, StringComparison.InvariantCultureIgnoreCase)));
            }

            return newLayerName;
        }

        /// <summary>
        /// Throws WrongProjectEntityNameException on the first rule broken, checking emptiness,
        /// then system characters, then length.
        /// </summary>
        public static void CheckProjectEntityName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new WrongProjectEntityNameException(LocStrings.empty_names_not_allowed);
            }

            // A name that is allowed here can also be used as a file or folder name.
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) > -1 || name.IndexOfAny(Path.GetInvalidPathChars()) > -1)
            {
                throw new WrongProjectEntityNameException(LocStrings.system_symbols_not_allowed);
            }

            // A name of exactly 50 characters is still accepted.
            if (name.Length > MaxEntityNameLength)
            {
                throw new WrongProjectEntityNameException(LocStrings.tooLongEntityName);
            }
        }
    }    
}

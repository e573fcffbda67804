/*
 * Implements the resource lookup contract, so a configured value of "dll" selects this type in
 * ResourceFetcher, but every member throws a plain Exception instead of returning a value.
 */
using System;

namespace Cube.Configurator
{
    public class DllResourceFetcher : IResourceFetcher
    {
        #region IResourceFetcher Members

        /// <summary>
        /// Defaults passed by callers are never used here; ResourceFetcher returns a default only
        /// when no fetcher exists, so with this type selected its lookups raise the exception.
        /// </summary>
        public string GetResource(string key, string defaultValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetResource(string category, string key, string defaultValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetDescription(string category, string setting)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetCategoryDescription(string category)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string[] GetListItems(string category, string key, params string[] defaultValues)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}

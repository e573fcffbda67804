/*
 * Contract for looking up display strings by key or by category, with defaults supplied by the
 * caller; ResourceFetcher chooses the implementation.
 */
namespace Cube.Configurator
{
    public interface IResourceFetcher
    {
        string GetResource(string key, string defaultValue);

        string GetResource(string category, string key, string defaultValue);

        string GetDescription(string category, string setting);

        string GetCategoryDescription(string category);

        string[] GetListItems(string category, string key, params string[] defaultValues);
    }
}

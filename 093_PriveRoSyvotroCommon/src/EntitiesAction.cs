/*
 * Kinds of change reported to entity and project-entity update listeners.
 */
namespace PriveRo.Syvotro.Common
{
    public enum EntitiesAction
    {
        Added,
        Removed,
        Modified,
        Inserted,
        Moved
    } 
}
